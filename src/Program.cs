using System;
using App.TransitionViews;

internal static class Program
{

    /// <summary>
    ///     The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // WPF requires the single-threaded apartment that [STAThread] gives this thread.
        AppHost.Run();
    }
}
