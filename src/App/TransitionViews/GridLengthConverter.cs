/*
 * Converts between double and GridLength in bindings: a double becomes a pixel GridLength, NaN
 * becomes default(GridLength), and converting back yields the numeric Value.
 */
namespace App.TransitionViews {
  using System;
  using System.Globalization;
  using System.Windows;
  using System.Windows.Data;

  internal sealed class GridLengthConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if ((value != null) && (value is double)) {
        double length = (double)value;

        if (double.IsNaN(length)) {
          return default(GridLength);
        }

        return new GridLength(length);
      }

      return null;
    }
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      if ((value != null) && (value is GridLength)) {
        // The unit type is dropped, so a 2* length comes back as 2.0; input that is not a
        // GridLength gives NaN.
        return ((GridLength)value).Value;
      }

      return double.NaN;
    }
  }
}
