/// <summary>
/// Digest lengths in bytes.
/// </summary>
internal enum BlockSize
{
    Size16 = 16,
    Size24 = 24,
    Size28 = 28,
    Size48 = 48,
    Size64 = 64,
    UWP
}

internal enum HashPreset
{
    Preset4
}
