/// <summary>
/// One hash per value, with overloads for each primitive and array type so callers never box.
/// </summary>
internal interface IHashProvider
{
	int ComputeHash(byte p0);

	int ComputeHash(char p0);

	int ComputeHash(short p0);

	int ComputeHash(ushort p0);

	int ComputeHash(int p0);

	int ComputeHash(uint p0);

	int ComputeHash(long p0);

	int ComputeHash(ulong p0);

	int ComputeHash(float p0);

	int ComputeHash(double p0);

	int ComputeHash(string p0);

	int ComputeHash(byte[] p0);

	int ComputeHash(char[] p0);

	int ComputeHash(short[] p0);

	int ComputeHash(ushort[] p0);

	int ComputeHash(int[] p0);

	int ComputeHash(uint[] p0);

	int ComputeHash(long[] p0);

	int ComputeHash(ulong[] p0);

	int ComputeHash(double[] p0);

	int ComputeHash(float[] p0);
}
