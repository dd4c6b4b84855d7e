internal static class HashAlgorithmInfo
{
    /// <summary>
    /// The size in bytes of the bit-count field that closes the padding.
    /// </summary>
    public static int GetLengthSize()
    {
        return 8;
    }
}
