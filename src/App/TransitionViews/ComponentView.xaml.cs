/*
 * A WPF user control that implements IComponentHost and builds its visual content from its paired
 * XAML markup.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace App.TransitionViews
{
    /// <summary>
    /// ComponentView
    /// </summary>
    public sealed partial class ComponentView : System.Windows.Controls.UserControl, IComponentHost
    {
        
        public ComponentView()
        {
            // Loads the XAML content; named elements are usable only after this call.
            InitializeComponent();
        }
    }
}
