using System;
using System.Diagnostics;

/// <summary>
/// Opens the page or link that a Uri names with the program the system has for it.
/// </summary>
internal sealed class FileService : INavigator
{
    public void Navigate(Uri uri)
    {
        Process.Start(uri.OriginalString);
    }
}
