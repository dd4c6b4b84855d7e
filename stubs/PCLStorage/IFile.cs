// Stand-in for the PCLStorage package, which no registry here serves: only what Security calls.
namespace PCLStorage
{
    /// <summary>
    /// A file on disk, known by its full path.
    /// </summary>
    public interface IFile
    {
        string Path { get; }
    }

    /// <summary>
    /// A folder on disk, known by its full path.
    /// </summary>
    public interface IFolder
    {
        string Path { get; }
    }
}
