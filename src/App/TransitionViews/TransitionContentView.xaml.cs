/*
 * WPF user control whose IsVisibleChanged handler replays a MahApps TransitioningContentControl's
 * transition each time that control turns from hidden to visible.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace App.TransitionViews
{
    /// <summary>
    /// Interaction logic for TransitionContentView.xaml
    /// </summary>
    public sealed partial class TransitionContentView : UserControl
    {
        public TransitionContentView()
        {
            InitializeComponent();
        }

        private void TransitioningContentControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var transitioningControl = sender as TransitioningContentControl;
            // Only a false-to-true change triggers the replay; becoming hidden, non-bool values or
            // a sender of another type leave the transition alone.
            if (transitioningControl != null
                && e.OldValue is bool && !(bool)e.OldValue
                && e.NewValue is bool && (bool)e.NewValue)
            {
                transitioningControl.ReloadTransition();
            }
        }
    }
}
