/*
 * Maps each IStorageManager call onto the matching System.IO static method, using the Path of the
 * PCLStorage IFile or IFolder passed in. Each member that takes an IFile or IFolder throws
 * ArgumentNullException on null before it touches the disk. Attribute getters read the whole
 * attribute set and test one flag. Setters read that set, then write it back with only one bit
 * changed, and skip the write when the bit already matches. Counting and size calls run on the
 * thread pool, and all times are read and written as UTC. The class keeps no state, so calls may
 * come in any order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using PCLStorage;

/// <summary>
/// Работа с атрибутами, датами, размерами и версиями файлов и папок через System.IO.
/// </summary>
internal sealed class NavigationService : IStorageManager
{
    /// <summary>
    /// File.Exists gives false for a path that names a folder, so a folder wrapped as a file reads
    /// as missing here; use the IFolder overload for folders.
    /// </summary>
    public bool Exists(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        // Apart from Exists, the attribute members read File.GetAttributes, which throws
        // FileNotFoundException or DirectoryNotFoundException for a missing path.
        return File.Exists(file.Path);
    }
    /// <summary>
    /// Directory.Exists gives false for a path that names a file, the mirror of the file overload.
    /// </summary>
    public bool Exists(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        return Directory.Exists(folder.Path);
    }
    public void SetReadOnly(IFile file, bool value)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        // The full attribute set is read first so that the OR or AND-NOT below changes only the
        // ReadOnly bit and keeps Hidden, Archive and the rest.
        var fileInfo = File.GetAttributes(file.Path);
        // Example: attributes Archive|Hidden with value true give Archive|Hidden|ReadOnly. If the
        // bit already equals value, neither branch runs and the file is not written.
        if (value && !((fileInfo & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
        {
            File.SetAttributes(file.Path, fileInfo | FileAttributes.ReadOnly);
        }
        else if (!value && (fileInfo & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
        {
            File.SetAttributes(file.Path, fileInfo & ~FileAttributes.ReadOnly);
        }
    }
    public void SetReadOnly(IFolder folder, bool value)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        // File.GetAttributes also accepts folder paths, so the folder overloads reuse it instead
        // of a Directory call. Same read-then-write rule as the file overload; a missing folder
        // throws from GetAttributes before anything changes.
        var fileInfo = File.GetAttributes(folder.Path);
        if (value && !((fileInfo & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
        {
            File.SetAttributes(folder.Path, fileInfo | FileAttributes.ReadOnly);
        }
        else if (!value && (fileInfo & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
        {
            File.SetAttributes(folder.Path, fileInfo & ~FileAttributes.ReadOnly);
        }
    }
    /// <summary>
    /// Only the Hidden bit decides the result; other flags set alongside it make no difference.
    /// </summary>
    public bool IsHidden(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        return (fileInfo & FileAttributes.Hidden) == FileAttributes.Hidden;
    }
    public bool IsHidden(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        return (fileInfo & FileAttributes.Hidden) == FileAttributes.Hidden;
    }
    /// <summary>
    /// The result comes only from the Encrypted attribute: true unless that bit is set. The
    /// caller's access rights are not consulted, so a true here does not promise that opening the
    /// file succeeds.
    /// </summary>
    public bool CanRead(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        return (fileInfo & FileAttributes.Encrypted) != FileAttributes.Encrypted;
    }
    public bool CanRead(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        return (fileInfo & FileAttributes.Encrypted) != FileAttributes.Encrypted;
    }
    /// <summary>
    /// This is the inverse of the ReadOnly bit, so after SetReadOnly(file, true) it returns false
    /// and after SetReadOnly(file, false) it returns true.
    /// </summary>
    public bool CanWrite(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        return (fileInfo & FileAttributes.ReadOnly) != FileAttributes.ReadOnly;
    }
    public bool CanWrite(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        return (fileInfo & FileAttributes.ReadOnly) != FileAttributes.ReadOnly;
    }
    /// <summary>
    /// Same read, compare, write pattern as SetReadOnly, applied to the Hidden bit.
    /// </summary>
    public void SetHidden(IFile file, bool value)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        if (value && !((fileInfo & FileAttributes.Hidden) == FileAttributes.Hidden))
        {
            File.SetAttributes(file.Path, fileInfo | FileAttributes.Hidden);
        }
        else if (!value && (fileInfo & FileAttributes.Hidden) == FileAttributes.Hidden)
        {
            File.SetAttributes(file.Path, fileInfo & ~FileAttributes.Hidden);
        }
    }
    public void SetHidden(IFolder folder, bool value)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        if (value && !((fileInfo & FileAttributes.Hidden) == FileAttributes.Hidden))
        {
            File.SetAttributes(folder.Path, fileInfo | FileAttributes.Hidden);
        }
        else if (!value && (fileInfo & FileAttributes.Hidden) == FileAttributes.Hidden)
        {
            File.SetAttributes(folder.Path, fileInfo & ~FileAttributes.Hidden);
        }
    }
    /// <summary>
    /// Single-bit test on System, read the same way as IsHidden.
    /// </summary>
    public bool IsSystem(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        return (fileInfo & FileAttributes.System) == FileAttributes.System;
    }
    public bool IsSystem(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        return (fileInfo & FileAttributes.System) == FileAttributes.System;
    }
    /// <summary>
    /// True when the Archive bit is set, whatever other flags are present.
    /// </summary>
    public bool IsArchive(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        return (fileInfo & FileAttributes.Archive) == FileAttributes.Archive;
    }
    public bool IsArchive(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        return (fileInfo & FileAttributes.Archive) == FileAttributes.Archive;
    }
    /// <summary>
    /// Example of clearing: Archive|ReadOnly with value false is written back as ReadOnly alone.
    /// </summary>
    public void SetArchive(IFile file, bool value)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        if (value && !((fileInfo & FileAttributes.Archive) == FileAttributes.Archive))
        {
            File.SetAttributes(file.Path, fileInfo | FileAttributes.Archive);
        }
        else if (!value && (fileInfo & FileAttributes.Archive) == FileAttributes.Archive)
        {
            File.SetAttributes(file.Path, fileInfo & ~FileAttributes.Archive);
        }
    }
    public void SetArchive(IFolder folder, bool value)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        if (value && !((fileInfo & FileAttributes.Archive) == FileAttributes.Archive))
        {
            File.SetAttributes(folder.Path, fileInfo | FileAttributes.Archive);
        }
        else if (!value && (fileInfo & FileAttributes.Archive) == FileAttributes.Archive)
        {
            File.SetAttributes(folder.Path, fileInfo & ~FileAttributes.Archive);
        }
    }
    /// <summary>
    /// Single-bit test on Temporary; a missing path throws from GetAttributes as in the other
    /// getters.
    /// </summary>
    public bool IsTemporary(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        return (fileInfo & FileAttributes.Temporary) == FileAttributes.Temporary;
    }
    public bool IsTemporary(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        return (fileInfo & FileAttributes.Temporary) == FileAttributes.Temporary;
    }
    /// <summary>
    /// Toggles only Temporary, with no write when the bit already equals value.
    /// </summary>
    public void SetTemporary(IFile file, bool value)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(file.Path);
        if (value && !((fileInfo & FileAttributes.Temporary) == FileAttributes.Temporary))
        {
            File.SetAttributes(file.Path, fileInfo | FileAttributes.Temporary);
        }
        else if (!value && (fileInfo & FileAttributes.Temporary) == FileAttributes.Temporary)
        {
            File.SetAttributes(file.Path, fileInfo & ~FileAttributes.Temporary);
        }
    }
    public void SetTemporary(IFolder folder, bool value)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        var fileInfo = File.GetAttributes(folder.Path);
        if (value && !((fileInfo & FileAttributes.Temporary) == FileAttributes.Temporary))
        {
            File.SetAttributes(folder.Path, fileInfo | FileAttributes.Temporary);
        }
        else if (!value && (fileInfo & FileAttributes.Temporary) == FileAttributes.Temporary)
        {
            File.SetAttributes(folder.Path, fileInfo & ~FileAttributes.Temporary);
        }
    }
    /// <summary>
    /// The null check sits inside the Task.Run lambda, so a null folder surfaces as
    /// ArgumentNullException when the task is awaited, not at the call. GetDirectories with no
    /// search option counts only direct subfolders.
    /// </summary>
    public async Task<int> CountFolders(IFolder folder)
    {
        return await Task.Run(() =>
        {
            if (folder is null)
            {
                throw new ArgumentNullException();
            }
            var info = new DirectoryInfo(folder.Path);
            return info.GetDirectories().Length;
        });
    }
    /// <summary>
    /// Counts only files directly inside the folder; files in subfolders are not included. A
    /// missing folder throws DirectoryNotFoundException on await.
    /// </summary>
    public async Task<int> CountFiles(IFolder folder)
    {
        return await Task.Run(() =>
        {
            if (folder is null)
            {
                throw new ArgumentNullException();
            }
            var info = new DirectoryInfo(folder.Path);
            return info.GetFiles().Length;
        });
    }
    /// <summary>
    /// Length is the file size in bytes. A missing file throws FileNotFoundException when the task
    /// is awaited, because FileInfo.Length reads the disk at that point.
    /// </summary>
    public async Task<long> GetSizeAsync(IFile file)
    {
        return await Task.Run(() =>
        {
            if (file is null)
            {
                throw new ArgumentNullException();
            }
            var info = new FileInfo(file.Path);
            return info.Length;
        });
    }
    /// <summary>
    /// Same pattern as CountFolders: the work and the null check run on the thread pool.
    /// </summary>
    public async Task<int> CountItems(IFolder folder)
    {
        return await Task.Run(() =>
        {
            if (folder is null)
            {
                throw new ArgumentNullException();
            }
            var info = new DirectoryInfo(folder.Path);
            // Files and subfolders of the top level together, so with no change between calls this
            // equals CountFolders plus CountFiles.
            return info.GetFileSystemInfos().Length;
        });
    }
    public Version GetVersion(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        // FileVersion is null when the file carries no version resource; that null is passed
        // through. Otherwise the numeric parts are used, since the text may go on after them.
        var info = FileVersionInfo.GetVersionInfo(file.Path);
        return info.FileVersion is null ? null : new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
    }
    public Version GetAssemblyVersion(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        var info = FileVersionInfo.GetVersionInfo(file.Path);
        // Same rules as GetVersion, applied to ProductVersion, such as "1.0.0+abc".
        return info.ProductVersion is null ? null : new Version(info.ProductMajorPart, info.ProductMinorPart, info.ProductBuildPart, info.ProductPrivatePart);
    }
    /// <summary>
    /// Only oldPath is checked for null, while newPath is also rejected when empty. Both cases
    /// throw ArgumentNullException, not ArgumentException.
    /// </summary>
    public void Rename(string oldPath, string newPath)
    {
        if (oldPath is null || string.IsNullOrEmpty(newPath))
        {
            throw new ArgumentNullException();
        }
        Directory.Move(oldPath, newPath);
    }
    /// <summary>
    /// A relative newPath resolves against the process's current directory, not the file's folder.
    /// With this File.Move overload, an existing file at newPath throws IOException.
    /// </summary>
    public void Rename(IFile file, string newPath)
    {
        if (file is null || string.IsNullOrEmpty(newPath))
        {
            throw new ArgumentNullException();
        }
        File.Move(file.Path, newPath);
    }
    /// <summary>
    /// Directory.Move needs a destination that does not exist yet, so renaming onto an existing
    /// folder throws IOException.
    /// </summary>
    public void Rename(IFolder folder, string newPath)
    {
        if (folder is null || string.IsNullOrEmpty(newPath))
        {
            throw new ArgumentNullException();
        }
        Directory.Move(folder.Path, newPath);
    }
    /// <summary>
    /// With overwrite false, an existing file at newPath makes File.Copy throw IOException. With
    /// overwrite true, that file is replaced.
    /// </summary>
    public void CopyTo(IFile file, string newPath, bool overwrite)
    {
        if (file is null || string.IsNullOrEmpty(newPath))
        {
            throw new ArgumentNullException();
        }
        File.Copy(file.Path, newPath, overwrite);
    }
    /// <summary>
    /// No null check or existence check here. GetFullPath resolves a relative path against the
    /// current directory and collapses "." and ".." segments, so with current directory C:\work the
    /// path "a\..\b" becomes C:\work\b.
    /// </summary>
    public string NormalizePath(string path) => Path.GetFullPath(path);
    /// <summary>
    /// The time is returned in UTC, with DateTimeKind.Utc. A missing path gives a fixed default
    /// time, not an exception, so call Exists first when that matters.
    /// </summary>
    public DateTime GetCreationTime(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        return File.GetCreationTimeUtc(file.Path);
    }
    public DateTime GetCreationTime(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        return Directory.GetCreationTimeUtc(folder.Path);
    }
    /// <summary>
    /// value is written as UTC, so pass a UTC time such as DateTime.UtcNow to match what
    /// GetCreationTime returns.
    /// </summary>
    public void SetCreationTime(IFile file, DateTime value)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        File.SetCreationTimeUtc(file.Path, value);
    }
    /// <summary>
    /// Folder counterpart of the file setter, through Directory instead of File.
    /// </summary>
    public void SetCreationTime(IFolder folder, DateTime value)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        Directory.SetCreationTimeUtc(folder.Path, value);
    }
    /// <summary>
    /// Last access is read in UTC. Its accuracy depends on whether the file system updates access
    /// times at all.
    /// </summary>
    public DateTime GetLastAccessTime(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        return File.GetLastAccessTimeUtc(file.Path);
    }
    public DateTime GetLastAccessTime(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        return Directory.GetLastAccessTimeUtc(folder.Path);
    }
    /// <summary>
    /// Writes last access in UTC. Like the other setters, it does not check Exists first.
    /// </summary>
    public void SetLastAccessTime(IFile file, DateTime value)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        File.SetLastAccessTimeUtc(file.Path, value);
    }
    public void SetLastAccessTime(IFolder folder, DateTime value)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        Directory.SetLastAccessTimeUtc(folder.Path, value);
    }
    /// <summary>
    /// Last write time in UTC, the value that changes when the file's content is written.
    /// </summary>
    public DateTime GetLastWriteTime(IFile file)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        return File.GetLastWriteTimeUtc(file.Path);
    }
    public DateTime GetLastWriteTime(IFolder folder)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        return Directory.GetLastWriteTimeUtc(folder.Path);
    }
    /// <summary>
    /// Writes last write time in UTC; pass a UTC value so GetLastWriteTime reads it back unchanged.
    /// </summary>
    public void SetLastWriteTime(IFile file, DateTime value)
    {
        if (file is null)
        {
            throw new ArgumentNullException();
        }
        File.SetLastWriteTimeUtc(file.Path, value);
    }
    /// <summary>
    /// Folder version of the last write setter, again in UTC through Directory.
    /// </summary>
    public void SetLastWriteTime(IFolder folder, DateTime value)
    {
        if (folder is null)
        {
            throw new ArgumentNullException();
        }
        Directory.SetLastWriteTimeUtc(folder.Path, value);
    }
}
