/*
 * Lets XAML attach an ICommand to any UIElement so that dropped files or text are passed to that
 * command. Setting the attached property to a non-null value subscribes three drag handlers, and
 * setting it to null removes them. On a drop, the command is read back from the element itself, so
 * the static handlers keep no shared state. Files take precedence over Text, which takes
 * precedence over UnicodeText.
 */
using System.Windows;
using System.Windows.Input;

namespace App.TransitionViews
{
    internal sealed class DragDropBehavior
    {
        /// <summary>
        /// The default is null, so an element has no drag handlers until a command is set.
        /// </summary>
        public static readonly DependencyProperty DragDropCommandProperty = DependencyProperty.RegisterAttached(UriResources.adf(-1267396885), typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(null, OnDragDropCommandChanged));

        public static ICommand GetDragDrop(DependencyObject target)
        {
            return target.GetValue(DragDropCommandProperty) as ICommand;
        }

        public static void SetDragDrop(DependencyObject target, ICommand command)
        {
            target.SetValue(DragDropCommandProperty, command);
        }

        private static void OnDragDropCommandChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // A target that is not a UIElement still stores the value but gets no handlers.
            if (target is UIElement element)
            {
                // Replacing one non-null command with another keeps the handlers already added, so
                // each drop runs the command once.
                if (e.NewValue != null)
                {
                    if (e.OldValue == null)
                    {
                        element.PreviewDragOver += OnPreviewDragOver;
                        element.DragOver += OnDragOver;
                        element.Drop += OnDrop;
                    }
                }
                else
                {
                    // Removing a handler that was never added has no effect, so this branch is
                    // harmless when the value was already null.
                    element.PreviewDragOver -= OnPreviewDragOver;
                    element.DragOver -= OnDragOver;
                    element.Drop -= OnDrop;
                }
            }
        }

        /// <summary>
        /// Only the three supported formats are marked handled; any other data is left to the
        /// element's normal handling.
        /// </summary>
        private static void OnPreviewDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Handled = true;
            }
            else if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Handled = true;
            }
            else if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                e.Handled = true;
            }
        }

        private static void OnDrop(object sender, DragEventArgs e)
        {
            // One static handler serves every element because it looks up the command on the
            // sender.
            ICommand command = GetDragDrop((DependencyObject)sender);

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                // Here the command gets a string array of paths, but in the text branches it gets
                // a single string, so its Execute must accept both.
                command.Execute(files);
                e.Handled = true;
            }
            else if (e.Data.GetDataPresent(DataFormats.Text))
            {
                string text = e.Data.GetData(DataFormats.Text) as string;
                command.Execute(text);
                e.Handled = true;
            }
            else if (e.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                string unicodeText = e.Data.GetData(DataFormats.UnicodeText) as string;
                command.Execute(unicodeText);
                e.Handled = true;
            }
        }

        private static void OnDragOver(object sender, DragEventArgs e)
        {
            // Copy is reported as the effect whatever the data's format.
            e.Effects = DragDropEffects.Copy;
            e.Handled = true;
        }
    }
}
