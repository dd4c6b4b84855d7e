/// <summary>
///     Implementation of the DJB2a hash function.
/// </summary>
internal sealed class Djb2a : BlockHashBase2
{
    private uint hash;

    /// <summary>
    ///     Initializes a new instance of the <see cref="Djb2a" /> class.
    /// </summary>
    public Djb2a()
        : base(4, 1)
    {

    }

    /// <summary>
    ///     Initializes an instance of the hash function.
    /// </summary>
    /// <remarks>
    ///     Is not thread safe. Can be used multiple times with <see cref="Write(byte[], int, int)" /> working as stream function.
    /// </remarks>
    public override void Flush()
    {
        // 5381 is the DJB2 starting value.
        this.hash = 5381u;
    }

    /// <summary>
    ///     Process an amount of data.
    /// </summary>
    /// <param name="array">The data.</param>
    /// <param name="ibStart">Which byte to start at.</param>
    /// <param name="cbSize">How many bytes to process.</param>
    public override void Write(byte[] array, int ibStart, int cbSize)
    {
        for (int i = ibStart; cbSize > 0; cbSize--)
        {
            // The multiply binds tighter than the xor. For example, 5381 * 33 = 177573, and 177573
            // ^ 97 = 177604.
            this.hash = this.hash * 33u ^ array[i];
            i++;
        }
    }

    /// <summary>
    ///     Return the hash.
    /// </summary>
    /// <returns>Returns the hash computed.</returns>
    public override ValueBuilder Build()
    {
        return new ValueBuilder(this.hash);
    }
}
