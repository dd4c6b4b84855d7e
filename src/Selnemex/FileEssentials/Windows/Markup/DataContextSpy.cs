/*
 * Freezable that takes on the DataContext of the element whose resources hold it, so elements
 * outside the visual tree can bind to it.
 */
namespace Selnemex.FileEssentials.Windows.Markup {
  using System;
  using System.Windows;
  using System.Windows.Data;

  public class DataContextSpy : Freezable {
    public DataContextSpy() {
      // A Binding with no path or source targets the inherited DataContext.
      BindingOperations.SetBinding(this, DataContextProperty, new Binding());
    }

    public static readonly DependencyProperty DataContextProperty = FrameworkElement.DataContextProperty.AddOwner(typeof(DataContextSpy));

    public object DataContext {
      get {
        return GetValue(DataContextProperty);
      }
      set {
        SetValue(DataContextProperty, value);
      }
    }

    /// <summary>
    /// Copying is unsupported, so Clone and similar calls throw.
    /// </summary>
    protected override Freezable CreateInstanceCore() {
      throw new NotSupportedException();
    }
  }
}
