/*
 * Backs a window that shows text in SourceTextBox and offers three actions: copy that text to the
 * clipboard, restart by launching the current executable again and then closing, or just close.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using MahApps.Metro.Controls;

namespace App.TransitionViews
{
    /// <summary>
    /// EncryptionErrorWindow.xaml에 대한 상호 작용 논리입니다.
    /// </summary>
    public sealed partial class EncryptionErrorWindow : MetroWindow
    {
        public EncryptionErrorWindow()
        {
            InitializeComponent();
        }

        private void Copy_Click(object p_Sender, RoutedEventArgs p_Event)
        {
            // An empty box clears the clipboard rather than leaving earlier clipboard content
            // there to be pasted.
            if (string.IsNullOrEmpty(this.SourceTextBox.Text))
            {
                Clipboard.Clear();
            }
            else
            {
                Clipboard.SetText(this.SourceTextBox.Text, TextDataFormat.UnicodeText);
            }
        }

        private void Restart_Click(object p_Sender, RoutedEventArgs p_Event)
        {
            try
            {
                // Close sits inside the try, so if reading the module path or starting the process
                // throws, the exception is swallowed and the window stays open.
                string executablePath = Path.GetFullPath(Process.GetCurrentProcess().MainModule.FileName);
                if (!string.IsNullOrEmpty(executablePath))
                {
                    Process.Start(executablePath);
                }
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void Close_Click(object p_Sender, RoutedEventArgs p_Event)
        {
            this.Close();
        }
    }
}
