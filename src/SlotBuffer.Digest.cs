/*
 * Resets, pads and serializes a block-based digest state held in doubleSlots. Flush sets the
 * cursor, constant table and starting words by GetHashSize() before the base reset. ApplyPadding
 * appends a 128 marker byte and the bit count, then runs ProcessBlock on the tail. GetDigestBytes
 * writes the chosen words high byte first.
 */
using System;
using System.Diagnostics.CodeAnalysis;

internal abstract partial class SlotBuffer : SizedBufferBase, ISlotSource, IBufferReader, IBufferWriter, IValueWriter {
	protected static readonly uint[] Constants32;
	protected static readonly uint[] Constants64;
	protected static readonly uint[] Initial224;
	protected static readonly uint[] Initial256;
	protected static readonly uint[] Initial384;
	protected static readonly uint[] Initial512;

	protected override void ApplyPadding() {
		// Counts bits, so 10 bytes written gives 80.
		var bitLengthOfOutput = this.ByteCount * 8UL;
		int metadataPadding = GetBlockSize() - HashAlgorithmInfo.GetLengthSize();
		// Holds the marker byte, zero fill up to metadataPadding, then the 8-byte bit count at
		// that offset.
		var targetPartitionSize = new byte[metadataPadding + (64 / 8)];
		targetPartitionSize[0] = 128;
		LittleEndianReader.WriteUInt64(bitLengthOfOutput, targetPartitionSize, metadataPadding);
		metadataPadding += (64 / 8);
		Write(targetPartitionSize, 0, GetBlockSize() - HashAlgorithmInfo.GetLengthSize());
		// Sizes up to 32 run ProcessBlock twice, once before and once after the switch to
		// Constants64; larger sizes run it once, after the switch.
		if (GetHashSize() <= 32) {
			ProcessBlock(targetPartitionSize, metadataPadding - (64 / 8));
			cursor *= 2;
			spareSlots = Constants64;
			ProcessBlock(targetPartitionSize, metadataPadding - (32 / 8));
		}
		else {
			cursor *= 2;
			spareSlots = Constants64;
			ProcessBlock(targetPartitionSize, metadataPadding - (64 / 8));
		}
	}
	protected override byte[] GetDigestBytes() {
		var g = new byte[GetHashSize()];
		// A 48-byte result takes 12 of the 16 words, at the indices listed in trims.
		if (GetHashSize() == 48) {
			int[] trims = {
			0,
			1,
			3,
			4,
			5,
			6,
			8,
			9,
			10,
			12,
			13,
			15
		};
			for (int i = 0; i < 12; i++) {
				// Each word goes out high byte first, so 0x01020304 gives bytes 1, 2, 3, 4.
				g[i * 4 + 0] = (byte)(doubleSlots[trims[i]] >> 24);
				g[i * 4 + 1] = (byte)(doubleSlots[trims[i]] >> 16);
				g[i * 4 + 2] = (byte)(doubleSlots[trims[i]] >> 8);
				g[i * 4 + 3] = (byte)(doubleSlots[trims[i]] >> 0);
			}
		}
		else {
			// Other lengths take the first GetHashSize()/4 words, so 28 bytes gives words 0 to 6.
			for (int i = 0; i < (GetHashSize() / 4); i++) {
				g[i * 4 + 0] = (byte)(doubleSlots[i] >> 24);
				g[i * 4 + 1] = (byte)(doubleSlots[i] >> 16);
				g[i * 4 + 2] = (byte)(doubleSlots[i] >> 8);
				g[i * 4 + 3] = (byte)(doubleSlots[i] >> 0);
			}
		}
		return g;
	}
	public override void Flush() {
		// cursor starts at three quarters of GetBlockSize(), so 64 gives 48.
		cursor = GetBlockSize() * 3 / 4;
		spareSlots = Constants32;
		// Sizes 28 and 32 load 8 starting words, and 48 and 64 load 16; any other size leaves
		// doubleSlots unchanged.
		if (GetHashSize() == 28) {
			Array.Copy(Initial224, doubleSlots, 8);
		}
		else if (GetHashSize() == 32) {
			Array.Copy(Initial256, doubleSlots, 8);
		}
		else if (GetHashSize() == 48) {
			Array.Copy(Initial384, doubleSlots, 16);
		}
		else if (GetHashSize() == 64) {
			Array.Copy(Initial512, doubleSlots, 16);
		}
		base.Flush();
	}
}
