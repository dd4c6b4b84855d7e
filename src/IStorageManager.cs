/*
 * Declares attribute, counting, size, version, rename, copy and timestamp operations over
 * PCLStorage IFile and IFolder handles. Most operations come in matching IFile and IFolder
 * overloads. Only the three counts and the file size return Tasks; every other member is
 * synchronous.
 */
using System;
using PCLStorage;

internal interface IStorageManager
{
	bool Exists(IFile file);

	bool Exists(IFolder folder);

	void SetReadOnly(IFile file, bool value);

	void SetReadOnly(IFolder folder, bool value);

	bool IsHidden(IFile file);

	bool IsHidden(IFolder folder);

	bool CanRead(IFile file);

	bool CanRead(IFolder folder);

	bool CanWrite(IFile file);

	bool CanWrite(IFolder folder);

	void SetHidden(IFile file, bool value);

	void SetHidden(IFolder folder, bool value);

	bool IsSystem(IFile file);

	bool IsSystem(IFolder folder);

	bool IsArchive(IFile file);

	bool IsArchive(IFolder folder);

	void SetArchive(IFile file, bool value);

	void SetArchive(IFolder folder, bool value);

	bool IsTemporary(IFile file);

	bool IsTemporary(IFolder folder);

	void SetTemporary(IFile file, bool value);

	void SetTemporary(IFolder folder, bool value);

	/// <summary>
	/// Counting is declared only for folders, never for files.
	/// </summary>
	System.Threading.Tasks.Task<int> CountItems(IFolder folder);

	System.Threading.Tasks.Task<int> CountFiles(IFolder folder);

	System.Threading.Tasks.Task<int> CountFolders(IFolder folder);

	System.Threading.Tasks.Task<long> GetSizeAsync(IFile file);

	/// <summary>
	/// The two version lookups both return System.Version and are separate calls on the same file.
	/// </summary>
	Version GetVersion(IFile file);

	Version GetAssemblyVersion(IFile file);

	/// <summary>
	/// Rename accepts either two path strings or an existing handle with a new path string.
	/// </summary>
	void Rename(string oldPath, string newPath);

	void Rename(IFile file, string newPath);

	void Rename(IFolder folder, string newPath);

	/// <summary>
	/// Copying is declared only for files, and the overwrite flag has no default.
	/// </summary>
	void CopyTo(IFile file, string newPath, bool overwrite);

	/// <summary>
	/// Works on plain strings with no handle involved.
	/// </summary>
	string NormalizePath(string path);

	/// <summary>
	/// Each timestamp has a getter and a setter for both handle kinds, all using System.DateTime.
	/// </summary>
	DateTime GetCreationTime(IFile file);

	DateTime GetCreationTime(IFolder folder);

	void SetCreationTime(IFile file, DateTime value);

	void SetCreationTime(IFolder folder, DateTime value);

	DateTime GetLastAccessTime(IFile file);

	DateTime GetLastAccessTime(IFolder folder);

	void SetLastAccessTime(IFile file, DateTime value);

	void SetLastAccessTime(IFolder folder, DateTime value);

	DateTime GetLastWriteTime(IFile file);

	DateTime GetLastWriteTime(IFolder folder);

	void SetLastWriteTime(IFile file, DateTime value);

	void SetLastWriteTime(IFolder folder, DateTime value);
}
