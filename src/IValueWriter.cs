using System.IO;
using System.Text;

/// <summary>
/// Append overloads return a ValueBuilder and Write overloads return nothing, so only Append calls
/// can be chained.
/// </summary>
internal interface IValueWriter
{
	string Name { get; }

	int GetSize();

	int GetCount();

	ValueBuilder Append(object p0);

	ValueBuilder Append(byte p0);

	ValueBuilder Append(char p0);

	ValueBuilder Append(short p0);

	ValueBuilder Append(ushort p0);

	ValueBuilder Append(int p0);

	ValueBuilder Append(uint p0);

	ValueBuilder Append(long p0);

	ValueBuilder Append(ulong p0);

	ValueBuilder Append(float p0);

	ValueBuilder Append(double p0);

	ValueBuilder Append(string p0);

	/// <summary>
	/// The encoding passed here applies only to this string.
	/// </summary>
	ValueBuilder Append(string p0, Encoding p1);

	ValueBuilder Append(byte[] p0);

	ValueBuilder Append(char[] p0);

	ValueBuilder Append(short[] p0);

	ValueBuilder Append(ushort[] p0);

	ValueBuilder Append(int[] p0);

	ValueBuilder Append(uint[] p0);

	ValueBuilder Append(long[] p0);

	ValueBuilder Append(ulong[] p0);

	ValueBuilder Append(double[] p0);

	ValueBuilder Append(float[] p0);

	/// <summary>
	/// The long gives how many bytes to take from the stream.
	/// </summary>
	ValueBuilder Append(Stream p0, long p1);

	void Flush();

	void Write(byte[] p0);

	/// <summary>
	/// With one int the call takes an offset or count, and with two it takes both, as with
	/// Stream.Write.
	/// </summary>
	void Write(byte[] p0, int p1);

	void Write(byte[] p0, int p1, int p2);

	ValueBuilder Build();

	void Write(object p0);

	void Write(byte p0);

	void Write(char p0);

	void Write(short p0);

	void Write(ushort p0);

	void Write(int p0);

	void Write(uint p0);

	void Write(long p0);

	void Write(ulong p0);

	void Write(float p0);

	void Write(double p0);

	void Write(string p0);

	void Write(string p0, Encoding p1);

	void Write(char[] p0);

	void Write(short[] p0);

	void Write(ushort[] p0);

	void Write(int[] p0);

	void Write(uint[] p0);

	void Write(long[] p0);

	void Write(ulong[] p0);

	void Write(double[] p0);

	void Write(float[] p0);

	void Write(Stream p0, long p1);
}
