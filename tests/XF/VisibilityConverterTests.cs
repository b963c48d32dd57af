/*
 * Checks the app's Xamarin.Forms converters through one helper that calls Convert with a bool
 * target type and the invariant culture. Counts and text map to list or message visibility in
 * opposite pairs, a bool is inverted, and a null value gives way to the parameter.
 */
using System.Globalization;
using VellaTix.Sdk.XF.Converters;
using Xunit;

namespace Tests.XF
{
    /// <summary>
    /// The converters that decide whether a page shows a list or its empty message.
    /// </summary>
    public class VisibilityConverterTests
    {
        private static object Convert(Xamarin.Forms.IValueConverter converter, object value, object parameter = null) =>
            converter.Convert(value, typeof(bool), parameter, CultureInfo.InvariantCulture);

        [Theory]
        [InlineData(0, false)]
        [InlineData(3, true)]
        public void ListOrEmptyMessageByItemCount(int count, bool listVisible)
        {
            // Zero items hide the list and show its empty message; three items do the reverse.
            Assert.Equal(listVisible, Convert(new NumberValueToVisibilityConverter(), count));
            Assert.Equal(!listVisible, Convert(new NumberValueToInvisibilityConverter(), count));
        }

        [Theory]
        [InlineData(null, false)]
        [InlineData("No programmes today", true)]
        public void MessageLabelShownOnlyWithText(string text, bool shown)
        {
            Assert.Equal(shown, Convert(new TextToVisibilityConverter(), text));
            Assert.Equal(!shown, Convert(new TextToInvisibilityConverter(), text));
        }

        [Fact]
        public void LoadingIndicatorHidesContentAndMissingSizeFallsBack()
        {
            Assert.Equal(false, Convert(new InverseBooleanConverter(), true));
            Assert.Equal(true, Convert(new InverseBooleanConverter(), false));
            // The d suffix matters: the result is the boxed double parameter, and Assert.Equal on
            // objects would not treat an int 232 as equal to it.
            Assert.Equal(232d, Convert(new DefaultValueForNullConverter(), null, 232d));
            Assert.Equal(180d, Convert(new DefaultValueForNullConverter(), 180d, 232d));
        }
    }
}
