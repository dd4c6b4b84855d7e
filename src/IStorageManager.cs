using System;
using PCLStorage;

/// <summary>
/// Each attribute and timestamp member has a file and a folder overload, and a change to one should
/// be mirrored in the other.
/// </summary>
internal interface IStorageManager
{
	bool Exists(IFile p0);

	bool Exists(IFolder p0);

	void SetReadOnly(IFile p0, bool p1);

	void SetReadOnly(IFolder p0, bool p1);

	bool IsHidden(IFile p0);

	bool IsHidden(IFolder p0);

	bool CanRead(IFile p0);

	bool CanRead(IFolder p0);

	bool CanWrite(IFile p0);

	bool CanWrite(IFolder p0);

	void SetHidden(IFile p0, bool p1);

	void SetHidden(IFolder p0, bool p1);

	bool IsSystem(IFile p0);

	bool IsSystem(IFolder p0);

	bool IsArchive(IFile p0);

	bool IsArchive(IFolder p0);

	void SetArchive(IFile p0, bool p1);

	void SetArchive(IFolder p0, bool p1);

	bool IsTemporary(IFile p0);

	bool IsTemporary(IFolder p0);

	void SetTemporary(IFile p0, bool p1);

	void SetTemporary(IFolder p0, bool p1);

	/// <summary>
	/// Counting runs asynchronously because it walks the folder's contents.
	/// </summary>
	System.Threading.Tasks.Task<int> CountItems(IFolder p0);

	System.Threading.Tasks.Task<int> CountFiles(IFolder p0);

	System.Threading.Tasks.Task<int> CountFolders(IFolder p0);

	System.Threading.Tasks.Task<long> GetSizeAsync(IFile p0);

	/// <summary>
	/// GetVersion and GetAssemblyVersion are separate members, so the two values may differ for the
	/// same file.
	/// </summary>
	Version GetVersion(IFile p0);

	Version GetAssemblyVersion(IFile p0);

	/// <summary>
	/// This overload takes a path string instead of a storage object.
	/// </summary>
	void Rename(string p0, string p1);

	void Rename(IFile p0, string p1);

	void Rename(IFolder p0, string p1);

	/// <summary>
	/// The bool decides what happens when the target already exists.
	/// </summary>
	void CopyTo(IFile p0, string p1, bool p2);

	/// <summary>
	/// Use this to bring paths to one form before comparing or renaming.
	/// </summary>
	string NormalizePath(string p0);

	/// <summary>
	/// DateTime here follows the usual file-time getters and setters.
	/// </summary>
	DateTime GetCreationTime(IFile p0);

	DateTime GetCreationTime(IFolder p0);

	void SetCreationTime(IFile p0, DateTime p1);

	void SetCreationTime(IFolder p0, DateTime p1);

	DateTime GetLastAccessTime(IFile p0);

	DateTime GetLastAccessTime(IFolder p0);

	void SetLastAccessTime(IFile p0, DateTime p1);

	void SetLastAccessTime(IFolder p0, DateTime p1);

	DateTime GetLastWriteTime(IFile p0);

	DateTime GetLastWriteTime(IFolder p0);

	void SetLastWriteTime(IFile p0, DateTime p1);

	void SetLastWriteTime(IFolder p0, DateTime p1);
}
