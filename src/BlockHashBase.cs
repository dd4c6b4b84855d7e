using System.IO;

/// <summary>
/// Base of the hashes that need the whole input at once: every byte written is kept until Build.
/// </summary>
internal abstract class BlockHashBase : BlockHashBase2
{
    private readonly MemoryStream written = new MemoryStream();

    protected BlockHashBase(int hashSize, int blockSize)
        : base(hashSize, blockSize)
    {
    }

    public override void Flush()
    {
        written.SetLength(0);
    }

    public override void Write(byte[] array, int ibStart, int cbSize)
    {
        written.Write(array, ibStart, cbSize);
    }

    public override ValueBuilder Build()
    {
        return ComputeFromBytes(written.ToArray());
    }

    protected abstract ValueBuilder ComputeFromBytes(byte[] values);
}
