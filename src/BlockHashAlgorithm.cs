/// <summary>
/// Base of the MD-style hashes over 64-byte blocks, whose state is the words of zz.
/// </summary>
internal abstract class BlockHashAlgorithm : SizedBufferBase
{
    protected readonly uint[] zz;

    protected BlockHashAlgorithm(int stateWords, int hashSize)
        : base(hashSize, 64, -1)
    {
        zz = new uint[stateWords];
        Flush();
    }

    public override void Flush()
    {
        zz[0] = 0x67452301;
        zz[1] = 0xEFCDAB89;
        zz[2] = 0x98BADCFE;
        zz[3] = 0x10325476;
        base.Flush();
    }

    /// <summary>
    /// 0x80, then zeros, then the bit count as a little-endian 64-bit number closing a block.
    /// </summary>
    protected override void ApplyPadding()
    {
        int used = (int)(ByteCount % 64);
        int zeros = used < 56 ? 56 - used : 120 - used;
        var padding = new byte[zeros + 8];
        padding[0] = 0x80;
        LittleEndianReader.WriteUInt64(ByteCount * 8, padding, zeros);
        Write(padding, 0, padding.Length);
    }

    protected override byte[] GetDigestBytes()
    {
        return LittleEndianReader.ToBytes(zz, 0, GetHashSize() / 4);
    }
}
