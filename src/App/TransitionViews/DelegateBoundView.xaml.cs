/*
 * WPF user control whose code-behind only loads its XAML layout and declares the IComponentHost
 * interface.
 */
using System.Windows.Controls;

namespace App.TransitionViews
{
    /// <summary>
    /// Interaction logic for DelegateBoundView.xaml
    /// </summary>
    public sealed partial class DelegateBoundView : UserControl, IComponentHost
    {
        public DelegateBoundView()
        {
            InitializeComponent();
        }
    }
}
