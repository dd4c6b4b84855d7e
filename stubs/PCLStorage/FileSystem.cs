// Stand-in for the PCLStorage package, which no registry here serves: only what Security calls.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    /// <summary>
    /// Looks files and folders up on the local disk through System.IO.
    /// </summary>
    public sealed class FileSystem
    {
        public static FileSystem Current { get; } = new FileSystem();

        /// <summary>
        /// Returns null when no file stands at the path.
        /// </summary>
        public Task<IFile> GetFileFromPathAsync(string path)
        {
            IFile file = File.Exists(path) ? new Entry(Path.GetFullPath(path)) : null;
            return Task.FromResult(file);
        }

        /// <summary>
        /// Returns null when no folder stands at the path.
        /// </summary>
        public Task<IFolder> GetFolderFromPathAsync(string path)
        {
            IFolder folder = Directory.Exists(path) ? new Entry(Path.GetFullPath(path)) : null;
            return Task.FromResult(folder);
        }

        private sealed class Entry : IFile, IFolder
        {
            public Entry(string path)
            {
                Path = path;
            }

            public string Path { get; }
        }
    }
}
