using System;

/// <summary>
/// A hash value: the bytes of a digest, or of a 32-bit hash in little-endian order.
/// </summary>
internal sealed class ValueBuilder
{
    private readonly byte[] bytes;

    public ValueBuilder(uint value)
        : this(BitConverter.GetBytes(value))
    {
    }

    public ValueBuilder(byte[] bytes)
    {
        this.bytes = bytes;
    }

    public byte[] GetBytes()
    {
        return bytes;
    }
}
