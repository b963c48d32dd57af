/*
 * Maps a boolean binding value to a keyboard: numeric for true, default for false; one-way only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Beltetec.XF.Converter;

public class BooleanToKeyboardConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Unboxing throws for null or non-boolean input.
        if (!(bool)value)
        {
            return Keyboard.Default;
        }

        return Keyboard.Numeric;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
