/*
 * One-way converter that turns a bound value into its runtime Type; for example, a string becomes
 * System.String. Null stays null, and converting back throws NotSupportedException.
 */
namespace App.TransitionViews {
  using System;
  using System.Globalization;
  using System.Windows.Data;

  internal sealed class TypeOfConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value != null) {
        return value.GetType();
      }

      return null;
    }
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotSupportedException();
    }
  }
}
