/// <summary>
/// Reflected CRC-64 polynomials.
/// </summary>
internal static class Crc64Polynomials
{
    /// <summary>
    /// Both values are in reflected form. They suit a CRC loop that shifts right and tests the low
    /// bit.
    /// </summary>
    public static ulong Iso = 15564440312192434176ul;
    public static ulong Ecma = 14514072000185962306ul;
}
