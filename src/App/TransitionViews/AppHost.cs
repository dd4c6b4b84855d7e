using System.Windows;

namespace App.TransitionViews
{
    /// <summary>
    /// Starts the WPF application: the shared ViewModelLocator as the Locator resource, then the
    /// main window with the locator's Main as its DataContext.
    /// </summary>
    internal static class AppHost
    {
        public static void Run()
        {
            var application = new Application();
            var locator = new ViewModelLocator();
            application.Resources.Add("Locator", locator);

            // An unhandled exception opens the error window with its text instead of ending the
            // program.
            application.DispatcherUnhandledException += (sender, e) =>
            {
                var window = new EncryptionErrorWindow();
                window.SourceTextBox.Text = e.Exception.ToString();
                window.ShowDialog();
                e.Handled = true;
            };

            application.Run(new MainWindow { DataContext = locator.Main });
        }
    }
}
