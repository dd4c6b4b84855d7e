using PCLStorage;

/// <summary>
/// Holds a chosen folder.
/// </summary>
public sealed class ChoiceResult
{
    /// <summary>
    /// This stays null until SetFolder is called, so GetFolder may return null.
    /// </summary>
    private IFolder _folder;

    /// <summary>
    /// Gets the associated PCLStorage.IFolder.
    /// </summary>
    /// <returns>A <see cref="PCLStorage.IFolder" /> object.</returns>
    public IFolder GetFolder()
    {
        return _folder;
    }

    /// <summary>
    /// Sets the associated PCLStorage.IFolder.
    /// </summary>
    public void SetFolder(IFolder value)
    {
        _folder = value;
    }
}
