/// <summary>
/// Declares one int-returning ComputeHash overload for each listed numeric scalar type, for char,
/// for string, and for arrays of those scalars. Overload resolution uses the argument's static
/// type. For example, an sbyte has no exact match, so it binds to the short overload by implicit
/// conversion.
/// </summary>
internal interface IHashProvider
{
	int ComputeHash(byte value);

	int ComputeHash(char value);

	int ComputeHash(short value);

	int ComputeHash(ushort value);

	int ComputeHash(int value);

	int ComputeHash(uint value);

	int ComputeHash(long value);

	int ComputeHash(ulong value);

	int ComputeHash(float value);

	int ComputeHash(double value);

	int ComputeHash(string value);

	int ComputeHash(byte[] values);

	int ComputeHash(char[] values);

	int ComputeHash(short[] values);

	int ComputeHash(ushort[] values);

	int ComputeHash(int[] values);

	int ComputeHash(uint[] values);

	int ComputeHash(long[] values);

	int ComputeHash(ulong[] values);

	int ComputeHash(double[] values);

	int ComputeHash(float[] values);
}
