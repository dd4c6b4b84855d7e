/*
 * Declares a writer with two parallel families: Append overloads that return a ValueBuilder, and
 * void Write overloads. Both families cover object, the numeric scalars, char, strings with an
 * optional System.Text Encoding, arrays of those scalars, and a System.IO Stream with a count. The
 * block size and hash size are separate queries, and Build also returns a ValueBuilder.
 */
using System.IO;
using System.Text;

internal interface IValueWriter
{
	string Name { get; }

	int GetBlockSize();

	int GetHashSize();

	ValueBuilder Append(object value);

	ValueBuilder Append(byte value);

	ValueBuilder Append(char value);

	ValueBuilder Append(short value);

	ValueBuilder Append(ushort value);

	ValueBuilder Append(int value);

	ValueBuilder Append(uint value);

	ValueBuilder Append(long value);

	ValueBuilder Append(ulong value);

	ValueBuilder Append(float value);

	ValueBuilder Append(double value);

	ValueBuilder Append(string value);

	ValueBuilder Append(string value, Encoding encoding);

	ValueBuilder Append(byte[] values);

	ValueBuilder Append(char[] values);

	ValueBuilder Append(short[] values);

	ValueBuilder Append(ushort[] values);

	ValueBuilder Append(int[] values);

	ValueBuilder Append(uint[] values);

	ValueBuilder Append(long[] values);

	ValueBuilder Append(ulong[] values);

	ValueBuilder Append(double[] values);

	ValueBuilder Append(float[] values);

	/// <summary>
	/// The count is a long, unlike the int positions on the byte-array Write overloads.
	/// </summary>
	ValueBuilder Append(Stream stream, long count);

	void Flush();

	/// <summary>
	/// Raw byte arrays go through three Write overloads that take zero, one or two int positions.
	/// </summary>
	void Write(byte[] array);

	void Write(byte[] array, int offset);

	void Write(byte[] array, int ibStart, int cbSize);

	ValueBuilder Build();

	void Write(object value);

	void Write(byte value);

	void Write(char value);

	void Write(short value);

	void Write(ushort value);

	void Write(int value);

	void Write(uint value);

	void Write(long value);

	void Write(ulong value);

	void Write(float value);

	void Write(double value);

	void Write(string value);

	void Write(string value, Encoding encoding);

	void Write(char[] values);

	void Write(short[] values);

	void Write(ushort[] values);

	void Write(int[] values);

	void Write(uint[] values);

	void Write(long[] values);

	void Write(ulong[] values);

	void Write(double[] values);

	void Write(float[] values);

	/// <summary>
	/// The stream overload mirrors Append(Stream, long) but returns nothing.
	/// </summary>
	void Write(Stream stream, long count);
}
