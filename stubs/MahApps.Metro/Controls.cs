// Stand-in for the MahApps.Metro package, which no registry here serves: only what Security uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A plain window in place of the styled one.
    /// </summary>
    public class MetroWindow : Window
    {
    }

    /// <summary>
    /// A content control whose transition is replayed by showing its content again.
    /// </summary>
    public class TransitioningContentControl : ContentControl
    {
        public void ReloadTransition()
        {
            object content = Content;
            Content = null;
            Content = content;
        }
    }
}
