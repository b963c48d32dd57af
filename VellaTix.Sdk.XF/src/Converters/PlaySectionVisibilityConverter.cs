/*
 * Decides whether the play section is visible from a PlayButtonType read from the value's string
 * form.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class PlaySectionVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var input = value?.ToString() ?? string.Empty;

            // Unlike PlayButtonColorConverter, this parse is case-sensitive, so "play" gives
            // false. A null value becomes an empty string and also gives false.
            if (!Enum.TryParse(input, out PlayButtonType state))
                return false;

            // True only for these seven states; None, any other member or an unparsable string
            // gives false.
            return state is PlayButtonType.Play
                or PlayButtonType.PlayStop
                or PlayButtonType.Resume
                or PlayButtonType.PlaySegmentStatus
                or PlayButtonType.PlayOutside
                or PlayButtonType.PlayingLastFrame
                or PlayButtonType.LoadingLastFrame;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
