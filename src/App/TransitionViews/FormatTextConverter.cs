/*
 * One-way WPF converter that runs a bound string through TextFormatter with the NineBit option,
 * picking GetValue or SetValue from the binding parameter and yielding null for anything else.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App.TransitionViews
{
    internal sealed class FormatTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is string)
            {
                string text = (string)value;
                bool decode = false;
                // The parameter may be a bool or its text form; a string that fails to parse, such
                // as "yes", leaves decode false and so selects GetValue, while "True" selects
                // SetValue.
                if (parameter is bool)
                {
                    decode = (bool)parameter;
                }
                else if (parameter is string)
                {
                    string parameterText = (string)parameter;
                    if (!string.IsNullOrEmpty(parameterText))
                    {
                        Boolean.TryParse(parameterText, out decode);
                    }
                }

                try
                {
                    TextFormatter formatter = new TextFormatter();
                    if (decode == false)
                        return formatter.GetValue(text, TextFormatOptions.NineBit);
                    else
                        return formatter.SetValue(text, TextFormatOptions.NineBit);
                }
                catch (Exception) { }
            }
            // Reached for non-string values and whenever the formatter throws, so the binding
            // target receives null in both cases.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
