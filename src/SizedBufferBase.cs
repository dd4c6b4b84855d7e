using System;

/// <summary>
/// Base of the block hashes: written bytes are gathered into blocks of GetBlockSize() bytes, and
/// each full block goes to ProcessBlock. The constructor does not call Flush; a subclass calls it
/// once its own arrays exist.
/// </summary>
internal abstract class SizedBufferBase : BlockHashBase2
{
    private readonly byte[] buffer;
    private int bufferCount;

    /// <param name="bufferSize">The buffer size in bytes, -1 meaning the block size.</param>
    protected SizedBufferBase(int hashSize, int blockSize, int bufferSize)
        : base(hashSize, blockSize)
    {
        buffer = new byte[bufferSize == -1 ? blockSize : bufferSize];
    }

    /// <summary>
    /// How many bytes have been written since the last Flush.
    /// </summary>
    protected ulong ByteCount { get; private set; }

    public override void Flush()
    {
        bufferCount = 0;
        ByteCount = 0;
    }

    public override void Write(byte[] array, int ibStart, int cbSize)
    {
        ByteCount += (ulong)cbSize;
        while (cbSize > 0)
        {
            int taken = Math.Min(cbSize, GetBlockSize() - bufferCount);
            Buffer.BlockCopy(array, ibStart, buffer, bufferCount, taken);
            bufferCount += taken;
            ibStart += taken;
            cbSize -= taken;
            if (bufferCount == GetBlockSize())
            {
                ProcessBlock(buffer, 0);
                bufferCount = 0;
            }
        }
    }

    public override ValueBuilder Build()
    {
        ApplyPadding();
        return new ValueBuilder(GetDigestBytes());
    }

    protected abstract void ProcessBlock(byte[] data, int offset);

    protected abstract void ApplyPadding();

    protected abstract byte[] GetDigestBytes();
}
