using System;
using System.IO;
using System.Text;

/// <summary>
/// Base of the hash writers: every IValueWriter member is written here through Flush, Write(byte[],
/// int, int) and Build. Numbers are written little-endian, chars and strings as UTF-16 LE, arrays
/// element by element, and each Append is Flush, Write, Build.
/// </summary>
internal abstract class BlockHashBase2 : IValueWriter
{
    private readonly int hashSize;
    private readonly int blockSize;

    /// <param name="hashSize">The hash size in bytes.</param>
    /// <param name="blockSize">The block size in bytes.</param>
    protected BlockHashBase2(int hashSize, int blockSize)
    {
        this.hashSize = hashSize;
        this.blockSize = blockSize;
    }

    public string Name => GetType().Name;

    public int GetBlockSize() => blockSize;

    public int GetHashSize() => hashSize;

    public abstract void Flush();

    public abstract void Write(byte[] array, int ibStart, int cbSize);

    public abstract ValueBuilder Build();

    public void Write(byte[] array) => Write(array, 0, array.Length);

    public void Write(byte[] array, int offset) => Write(array, offset, array.Length - offset);

    public void Write(byte value) => Write(new[] { value }, 0, 1);

    public void Write(char value) => Write(BitConverter.GetBytes(value));

    public void Write(short value) => Write(BitConverter.GetBytes(value));

    public void Write(ushort value) => Write(BitConverter.GetBytes(value));

    public void Write(int value) => Write(BitConverter.GetBytes(value));

    public void Write(uint value) => Write(BitConverter.GetBytes(value));

    public void Write(long value) => Write(BitConverter.GetBytes(value));

    public void Write(ulong value) => Write(BitConverter.GetBytes(value));

    public void Write(float value) => Write(BitConverter.GetBytes(value));

    public void Write(double value) => Write(BitConverter.GetBytes(value));

    public void Write(string value) => Write(value, Encoding.Unicode);

    public void Write(string value, Encoding encoding) => Write(encoding.GetBytes(value));

    public void Write(char[] values) { foreach (var each in values) Write(each); }

    public void Write(short[] values) { foreach (var each in values) Write(each); }

    public void Write(ushort[] values) { foreach (var each in values) Write(each); }

    public void Write(int[] values) { foreach (var each in values) Write(each); }

    public void Write(uint[] values) { foreach (var each in values) Write(each); }

    public void Write(long[] values) { foreach (var each in values) Write(each); }

    public void Write(ulong[] values) { foreach (var each in values) Write(each); }

    public void Write(double[] values) { foreach (var each in values) Write(each); }

    public void Write(float[] values) { foreach (var each in values) Write(each); }

    /// <summary>
    /// Reads count bytes, or to the end of the stream when count is negative.
    /// </summary>
    public void Write(Stream stream, long count)
    {
        var buffer = new byte[4096];
        while (count != 0)
        {
            int read = stream.Read(buffer, 0, count < 0 || count > buffer.Length ? buffer.Length : (int)count);
            if (read == 0)
            {
                break;
            }
            Write(buffer, 0, read);
            if (count > 0)
            {
                count -= read;
            }
        }
    }

    /// <summary>
    /// Goes to the overload of the value's runtime type; any other type throws ArgumentException.
    /// </summary>
    public void Write(object value)
    {
        switch (value)
        {
            case byte v: Write(v); break;
            case char v: Write(v); break;
            case short v: Write(v); break;
            case ushort v: Write(v); break;
            case int v: Write(v); break;
            case uint v: Write(v); break;
            case long v: Write(v); break;
            case ulong v: Write(v); break;
            case float v: Write(v); break;
            case double v: Write(v); break;
            case string v: Write(v); break;
            case byte[] v: Write(v); break;
            case char[] v: Write(v); break;
            case short[] v: Write(v); break;
            case ushort[] v: Write(v); break;
            case int[] v: Write(v); break;
            case uint[] v: Write(v); break;
            case long[] v: Write(v); break;
            case ulong[] v: Write(v); break;
            case double[] v: Write(v); break;
            case float[] v: Write(v); break;
            default: throw new ArgumentException("Unsupported type: " + value?.GetType(), nameof(value));
        }
    }

    public ValueBuilder Append(object value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(byte value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(char value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(short value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(ushort value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(int value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(uint value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(long value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(ulong value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(float value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(double value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(string value) { Flush(); Write(value); return Build(); }

    public ValueBuilder Append(string value, Encoding encoding) { Flush(); Write(value, encoding); return Build(); }

    public ValueBuilder Append(byte[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(char[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(short[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(ushort[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(int[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(uint[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(long[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(ulong[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(double[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(float[] values) { Flush(); Write(values); return Build(); }

    public ValueBuilder Append(Stream stream, long count) { Flush(); Write(stream, count); return Build(); }
}
