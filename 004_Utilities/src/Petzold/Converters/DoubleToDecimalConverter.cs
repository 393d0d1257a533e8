using System;
using System.Globalization;
using System.Windows.Data;

namespace Petzold.Converters
{
    [ValueConversion(typeof(double), typeof(decimal))]
    public class DoubleToDecimalConverter : IValueConverter
    {
        public DoubleToDecimalConverter()
        { }


        public object Convert(object value, Type targetType, object parameter,
                              CultureInfo culture)
        {
            // This throws OverflowException for NaN, infinity or magnitudes beyond decimal's
            // range, and keeps at most 15 significant digits.
            decimal dec = new decimal((double)value);

            // The parameter is the number of decimals as an invariant string, 0 to 28; rounding
            // goes to even, so "2" turns 2.345 into 2.34.
            if (parameter != null)
                dec = decimal.Round(dec, int.Parse(parameter as string,
                                                   CultureInfo.InvariantCulture));

            return dec;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            return decimal.ToDouble((decimal)value);
        }



    }
}
