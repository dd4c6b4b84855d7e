/// <summary>
/// Bit operations and utility functions.
/// </summary>
internal static class BitOperations
{
    /// <summary>
    ///     Rotates integer value.
    /// </summary>
    /// <param name="value">The 32-bit value.</param>
    /// <param name="shift">Shift count.</param>
    /// <returns>The rotated 32-bit valued based on the native word size.</returns>
    public static uint RotateLeft(uint value, int shift)
    {
        // C# masks a uint shift count to five bits, so a shift of 0 or 32 returns value unchanged.
        // For example, 0x80000001 rotated left by 1 gives 0x00000003.
        return (value << shift) | (value >> (32 - shift));
    }

    /// <summary>
    /// Rotates integer value.
    /// </summary>
    /// <param name="value">The 32-bit value.</param>
    /// <param name="shift">Shift count.</param>
    public static uint RotateRight(uint value, int shift)
    {
        return (value >> shift) | (value << (32 - shift));
    }

    /// <summary>
    /// Rotates LONG integer value.
    /// </summary>
    /// <param name="value">The 64-bit value.</param>
    /// <param name="shift">Shift count.</param>
    public static ulong RotateRight(ulong value, int shift)
    {
        // A ulong shift count is masked to six bits, so a shift of 0 or 64 returns value
        // unchanged.
        return (value >> shift) | (value << (64 - shift));
    }
}
