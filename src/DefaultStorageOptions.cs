/// <summary>
/// Настройки хранилища по умолчанию.
/// </summary>
internal sealed class DefaultStorageOptions : StorageSettingsBase
{
    /// <summary>
    /// Only the block size is chosen here; BlockSize.UWP is handed to the base settings.
    /// </summary>
    public DefaultStorageOptions() : base(BlockSize.UWP) { }
}
