/// <summary>
///     Implementation of a shift-and-xor hash over the whole input.
/// </summary>
internal sealed class BerensHash : BlockHashBase
{
    public BerensHash()
        : base(4, 1)
    {
    }

    /// <summary>
    ///     Return the hash.
    /// </summary>
    /// <returns>Returns the hash computed.</returns>
    protected override ValueBuilder ComputeFromBytes(byte[] values)
    {
        // Seeding with the length makes inputs of zero bytes differ by length. An empty array
        // gives 0, and a null array throws.
        uint hash = (uint)values.Length;
        unchecked
        {
            foreach (byte each in values)
            {
                // This is a rotate left by 5, then xor. For example, seed 1 with byte 7 gives 32 ^
                // 0 ^ 7 = 39.
                hash = (hash << 5) ^ (hash >> 27) ^ each;
            }
        }
        return new ValueBuilder(hash);
    }
}
