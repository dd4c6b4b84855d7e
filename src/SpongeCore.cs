/*
 * Hashes input with a sponge over two zeroed state arrays: a 19-word mill and a belt of 13 rows of
 * 3 words. The base class buffers input into blocks and calls ProcessBlock; each block's three
 * little-endian words are XORed into the mill and belt, then one Round mixes the state. Finishing
 * pads, runs sixteen blank rounds, then squeezes two mill words per round.
 */
using System;

internal sealed class SpongeCore : SizedBufferBase, ISlotSource, IBufferReader, IBufferWriter, IValueWriter
{
    private uint[][] belt;
    private uint[] mill = new uint[19];

    public SpongeCore() : base(32, 12, -1)
    {
        belt = new uint[13][];
        for (int i = 0; i < 13; i++)
        {
            belt[i] = new uint[3];
        }
        Flush();
    }

    public override void Flush()
    {
        ArrayHelper.Fill<uint>(mill, 0u);
        for (int i = 0; i < 13; i++)
        {
            ArrayHelper.Fill<uint>(belt[i], 0u);
        }
        base.Flush();
    }

    protected override void ApplyPadding()
    {
        // Always 1 to GetBlockSize() bytes, so a message already on a block boundary gets a whole
        // extra block. With a size of 12, 20 bytes written gives 4.
        int length = GetBlockSize() - (int)ByteCount % GetBlockSize();
        byte[] padding = new byte[length];
        padding[0] = 1;
        Write(padding, 0, length);
        for (int i = 0; i < 16; i++)
        {
            Round();
        }
    }

    protected override byte[] GetDigestBytes()
    {
        uint[] output = new uint[GetHashSize() / 4];
        for (int i = 0; i < GetHashSize() / 8; i++)
        {
            Round();
            // Each round yields mill[1] and mill[2], which is 8 bytes, hence GetHashSize()/8 rounds.
            Array.Copy(mill, 1, output, i * 2, 2);
        }
        return LittleEndianReader.ToBytes(output, 0, -1);
    }

    protected override void ProcessBlock(byte[] data, int offset)
    {
        uint[] words = LittleEndianReader.ToUInt32Array(data, offset, GetBlockSize());
        for (int i = 0; i < 3; i++)
        {
            mill[i + 16] ^= words[i];
            belt[0][i] ^= words[i];
        }
        Round();
    }

    private void Round()
    {
        // Rotating row references moves the belt down one row without copying words, and the old
        // last row becomes row 0.
        uint[] last = belt[12];
        for (int i = 12; i > 0; i--)
        {
            belt[i] = belt[i - 1];
        }
        belt[0] = last;

        for (int i = 0; i < 12; i++)
        {
            // Runs after the shift, so mill words 1 to 12 land on rows 1 to 12, cycling through
            // the three columns.
            belt[i + 1][i % 3] ^= mill[i + 1];
        }

        uint[] temp = new uint[19];
        for (int i = 0; i < 19; i++)
        {
            temp[i] = mill[i] ^ (mill[(i + 1) % 19] | ~mill[(i + 2) % 19]);
        }

        for (int i = 0; i < 19; i++)
        {
            // Because 7 and 19 share no factor, 7*i%19 takes each index once; for i = 2 the word
            // is temp[14], rotated right by 3.
            mill[i] = BitOperations.RotateRight(temp[7 * i % 19], i * (i + 1) / 2);
        }

        for (int i = 0; i < 19; i++)
        {
            temp[i] = mill[i] ^ mill[(i + 1) % 19] ^ mill[(i + 4) % 19];
        }

        temp[0] ^= 1u;

        for (int i = 0; i < 19; i++)
        {
            mill[i] = temp[i];
        }

        for (int i = 0; i < 3; i++)
        {
            // last is now belt[0], which step 77 skipped, so the row that wrapped around is fed
            // into mill words 13 to 15.
            mill[i + 13] ^= last[i];
        }
    }
}
