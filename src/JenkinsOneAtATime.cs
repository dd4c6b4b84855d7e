/// <summary>
///     Implementation of the Jenkins one-at-a-time hash function.
/// </summary>
internal sealed class JenkinsOneAtATime : BlockHashBase2
{
    /// <summary>
    /// The state is valid only after Flush. Write adds to it, so data may arrive across several
    /// calls.
    /// </summary>
    private uint hash;

    /// <summary>
    ///     Initializes a new instance of the <see cref="JenkinsOneAtATime" /> class.
    /// </summary>
    public JenkinsOneAtATime()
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
        this.hash = 0u;
    }

    /// <summary>
    ///     Process an amount of data.
    /// </summary>
    /// <param name="array">The data.</param>
    /// <param name="ibStart">Which byte to start at.</param>
    /// <param name="cbSize">How many bytes to process.</param>
    public override void Write(byte[] array, int ibStart, int cbSize)
    {
        // This processes array[ibStart] through array[ibStart + cbSize - 1]. A cbSize of zero or
        // less leaves the hash unchanged. The code relies on uint arithmetic wrapping.
        for (int i = ibStart; cbSize > 0; cbSize--)
        {
            // For example, from 0 with byte 1: 1, then 1 + 1024 = 1025, then 1025 ^ 16 = 1041.
            this.hash += array[i];
            this.hash += this.hash << 10;
            this.hash ^= this.hash >> 6;
            i++;
        }
    }

    /// <summary>
    ///     Return the hash.
    /// </summary>
    /// <returns>Returns the hash computed.</returns>
    public override ValueBuilder Build()
    {
        // The final mix changes the stored state, so call Flush before reusing the instance.
        this.hash += this.hash << 3;
        this.hash ^= this.hash >> 11;
        this.hash += this.hash << 15;
        return new ValueBuilder(this.hash);
    }
}
