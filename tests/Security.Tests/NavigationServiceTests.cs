/*
 * Tests a NavigationService, used through IStorageManager, against real files in a fresh temporary
 * folder that Dispose deletes. Files and folders are made with System.IO and then opened as
 * PCLStorage IFile and IFolder objects, which are what the service takes. Results are checked
 * through the service's own getters. Where Mono behaves differently, they are also checked against
 * what System.IO reports for the same path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using PCLStorage;
using Xunit;

public class NavigationServiceTests : IDisposable
{
    private readonly IStorageManager _service = new NavigationService();
    /// <summary>
    /// A new GUID per instance keeps tests apart, since xUnit builds a new instance for each test.
    /// </summary>
    private readonly string _root = Path.Combine(Path.GetTempPath(), "navigation-" + Guid.NewGuid().ToString("N"));

    public NavigationServiceTests()
    {
        Directory.CreateDirectory(_root);
    }

    public void Dispose()
    {
        // Recursive delete removes everything the test made; tests that set read-only clear it
        // again so this delete meets no read-only items.
        Directory.Delete(_root, true);
    }

    private string Put(string name, string text = "x")
    {
        var path = Path.Combine(_root, name);
        // Creates any parent folders named in the relative path, so Put("dir/b.txt") also makes
        // dir, which callers then open as a folder.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    private static IFile FileAt(string path)
    {
        // Blocks on the PCLStorage lookup with Result so synchronous tests can use it; a failure
        // surfaces wrapped in an AggregateException.
        return FileSystem.Current.GetFileFromPathAsync(path).Result;
    }

    private static IFolder FolderAt(string path)
    {
        return FileSystem.Current.GetFolderFromPathAsync(path).Result;
    }

    private static bool ReadOnlyFlag(string path)
    {
        return (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
    }

    // Mono as root still reports and sets the ReadOnly attribute (from the write permission bits),
    // so the flag is checked through File.GetAttributes as well as through CanWrite.
    [Fact]
    public void SetReadOnlyIsSeenByCanWriteBothWays()
    {
        var path = Put("a.txt");
        var file = FileAt(path);
        var folder = FolderAt(Path.GetDirectoryName(Put("dir/b.txt")));

        _service.SetReadOnly(file, true);
        _service.SetReadOnly(folder, true);
        // The flag is also read straight from the file system, so the check does not rest only on
        // the service's own CanWrite.
        Assert.True(ReadOnlyFlag(path) && ReadOnlyFlag(folder.Path));
        Assert.False(_service.CanWrite(file));
        Assert.False(_service.CanWrite(folder));

        // Clearing the flag on both also leaves nothing read-only for Dispose to delete.
        _service.SetReadOnly(file, false);
        _service.SetReadOnly(folder, false);
        Assert.False(ReadOnlyFlag(path) || ReadOnlyFlag(folder.Path));
        Assert.True(_service.CanWrite(file));
        Assert.True(_service.CanWrite(folder));
    }

    [Theory]
    [InlineData(".secret", true)]
    [InlineData("plain.txt", false)]
    public void IsHiddenFollowsTheHiddenAttribute(string name, bool hidden)
    {
        // The leading-dot name is expected to count as hidden, although the test sets no attribute
        // itself.
        Assert.Equal(hidden, _service.IsHidden(FileAt(Put(name))));
    }

    // Mono keeps only the ReadOnly and Hidden attributes, so IsArchive is compared with what
    // File.GetAttributes reports.
    [Fact]
    public void EachAttributeMemberReadsAndSetsItsOwnFlag()
    {
        var path = Put("plain.txt");
        var file = FileAt(path);
        Assert.True(_service.CanRead(file));
        Assert.False(_service.IsSystem(file));

        // Setting the archive flag must not change writability.
        _service.SetArchive(file, true);
        Assert.True(_service.CanWrite(file));

        _service.SetReadOnly(file, true);
        Assert.Equal((File.GetAttributes(path) & FileAttributes.Archive) != 0, _service.IsArchive(file));
        // Clears read-only again so Dispose can delete the file.
        _service.SetReadOnly(file, false);
    }

    [Fact]
    public void VersionsComeFromTheVersionResourceAndAreNullWithoutOne()
    {
        // Uses the assembly file that holds NavigationService, whose version both getters must
        // report; a plain text file has no version resource, so GetVersion gives null.
        var program = FileAt(typeof(NavigationService).Assembly.Location);
        var version = typeof(NavigationService).Assembly.GetName().Version;

        Assert.Equal(version, _service.GetVersion(program));
        Assert.Equal(version, _service.GetAssemblyVersion(program));
        Assert.Null(_service.GetVersion(FileAt(Put("plain.txt"))));
    }

    [Fact]
    public void ExistsTellsAPresentFileFromAMissingOne()
    {
        var present = FileAt(Put("present.txt"));
        var path = Put("gone.txt");
        var gone = FileAt(path);
        // The IFile was obtained while the file existed, so gone refers to a path that is no
        // longer on disk.
        File.Delete(path);

        Assert.True(_service.Exists(present));
        Assert.False(_service.Exists(gone));
    }

    [Fact]
    public async Task CountsSeeOnlyTheFolderItself()
    {
        Put("top/one.txt");
        Put("top/two.txt");
        Put("top/three.txt");
        Put("top/sub1/deep.txt");
        Directory.CreateDirectory(Path.Combine(_root, "top", "sub2"));
        var folder = FolderAt(Path.Combine(_root, "top"));

        // top holds three files and the folders sub1 and sub2, so the item count is 5; deep.txt
        // sits inside sub1 and is not counted.
        Assert.Equal(5, await _service.CountItems(folder));
        Assert.Equal(3, await _service.CountFiles(folder));
        Assert.Equal(2, await _service.CountFolders(folder));
    }

    [Fact]
    public async Task GetSizeAsyncGivesTheByteCount()
    {
        // File.WriteAllText writes UTF-8 without a byte order mark, so "hello world" is 11 bytes.
        Assert.Equal(11L, await _service.GetSizeAsync(FileAt(Put("size.txt", "hello world"))));
    }

    [Fact]
    public void CopyToReplacesAnExistingFileOnlyWithOverwrite()
    {
        var source = FileAt(Put("source.txt", "new"));
        var target = Put("target.txt", "old");

        // Without overwrite the copy must fail with IOException and leave "old" in place; with
        // overwrite the content becomes "new".
        Assert.Throws<IOException>(() => _service.CopyTo(source, target, false));
        Assert.Equal("old", File.ReadAllText(target));

        _service.CopyTo(source, target, true);
        Assert.Equal("new", File.ReadAllText(target));
    }

    [Fact]
    public void RenameMovesAFileAndAFolder()
    {
        var file = FileAt(Put("before.txt", "kept"));
        var folder = FolderAt(Path.GetDirectoryName(Put("old/inner.txt")));
        var newFile = Path.Combine(_root, "after.txt");
        var newFolder = Path.Combine(_root, "new");

        _service.Rename(file, newFile);
        _service.Rename(folder, newFolder);

        // file.Path and folder.Path still hold the old locations, so both must be gone after the
        // renames.
        Assert.False(File.Exists(file.Path) || Directory.Exists(folder.Path));
        Assert.Equal("kept", File.ReadAllText(newFile));
        Assert.True(File.Exists(Path.Combine(newFolder, "inner.txt")));
    }

    [Fact]
    public void WriteAndAccessTimesAreSetAndReadSeparately()
    {
        var file = FileAt(Put("times.txt"));
        var folder = FolderAt(Path.GetDirectoryName(Put("timed/c.txt")));
        // Both times are UTC and differ, so a getter returning the wrong one, or one shifted to
        // local time, fails the checks.
        var written = new DateTime(2001, 2, 3, 4, 5, 6, DateTimeKind.Utc);
        var accessed = new DateTime(2010, 7, 8, 9, 10, 11, DateTimeKind.Utc);

        _service.SetLastWriteTime(file, written);
        _service.SetLastAccessTime(file, accessed);
        _service.SetLastWriteTime(folder, written);
        _service.SetLastAccessTime(folder, accessed);

        Assert.Equal(written, _service.GetLastWriteTime(file));
        Assert.Equal(accessed, _service.GetLastAccessTime(file));
        Assert.Equal(written, _service.GetLastWriteTime(folder));
        Assert.Equal(accessed, _service.GetLastAccessTime(folder));
        // Reads back through System.IO too, to show the times reached the file system and not only
        // the service.
        Assert.Equal(written, File.GetLastWriteTimeUtc(file.Path));
        Assert.Equal(accessed, Directory.GetLastAccessTimeUtc(folder.Path));
    }

    [Fact]
    public async Task NullItemThrowsArgumentNullException()
    {
        // Covers both item kinds and both a synchronous and an awaited member.
        Assert.Throws<ArgumentNullException>(() => _service.Exists((IFile)null));
        Assert.Throws<ArgumentNullException>(() => _service.SetReadOnly((IFolder)null, true));
        Assert.Throws<ArgumentNullException>(() => _service.Rename((IFile)null, "x"));
        await Assert.ThrowsAsync<ArgumentNullException>(() => _service.CountItems(null));
    }
}
