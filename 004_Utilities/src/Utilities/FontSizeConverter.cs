using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Utilities
{
    [ValueConversion(typeof(double), typeof(string))]
    public class FontSizeConverter : IValueConverter
    {
        public FontSizeConverter()
        { }


        /// <summary>
        /// The value must be a boxed double, or the cast throws.
        /// </summary>
        public object  Convert  (object value, Type targetType, object parameter,
                                 CultureInfo culture)
        {
            // 1 point = 20 twips and 4/3 pixels.
            // Also 1 point = 1/72 inches.

            // Our double value is DIP, so we scale it by 75% to get points.

            double points        = ((double) value) * 0.75;
            // Adding 0.5 before truncating rounds positive sizes to the nearest point: 16 DIP
            // gives 12, 15 DIP gives 11.25, shown as 11.
            int    roundedPoints = (int) (points + 0.5);
            
            // Invariant culture keeps the digits independent of the binding's culture.
            return roundedPoints.ToString (CultureInfo.InvariantCulture);
        }

        
        public object  ConvertBack  (object value, Type targetType, object parameter,
                                     CultureInfo culture)
        {
            return new NotSupportedException (GetType().Name + Utilities.Properties.Settings.Default.ConvertBackNotSupported);
        }
    }
}
