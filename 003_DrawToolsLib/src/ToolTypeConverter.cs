/*
 * Converts a ToolType value to a bool for WPF bindings: true only when the value's enum member
 * name equals the string given as the converter parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DrawToolsLib
{
[ValueConversion(typeof(ToolType), typeof(bool))]
public class ToolTypeConverter : IValueConverter
{
    public Object Convert(Object value, Type targetType,
     Object parameter, CultureInfo culture)
    {
      // The string == comparison is ordinal and case-sensitive, so a parameter that differs from
      // the member name only in letter case yields false.
      string toolName = Enum.GetName(typeof(ToolType), value);
      return (toolName == (string)parameter);
    }
    public Object ConvertBack(Object value, Type targetType,
     Object parameter, CultureInfo culture)
    {
      return new NotSupportedException(this.GetType().Name + Properties.Settings.Default.ConvertBackNotSupported);
    }
} 
}
