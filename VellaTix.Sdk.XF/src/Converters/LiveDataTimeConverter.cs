using VellaTix.Sdk.Abstractions.LiveData;
using System;
using Xamarin.Forms;
using System.Globalization;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Converters
{
	public class LiveDataTimeConverter : IValueConverter, IMarkupExtension
	{
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime ? TimeConvert((DateTime)value) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 1. [1;3) minutes: exact time in the format '15:05'
        /// 2. [3 min;90 min) minutes: just minutes left to the event that has not started yet - "3 min"; "5 min"; "45 min"; "80 min" - rounding down shown!
        /// 3. [90 min;12 h) hours: hours and minutes left to the event that has not started yet - "1h 30min"; "2h"; "11h 30min" - rounding down shown!
        /// 4. [12 h; +∞) hours or days: exact time in the format time in the 24h format, date in words for today, tomorrow and yesterday or date. - "21.11, 15:05"; "Today, 15:05"; "Tomorrow, 07:15"; "Friday, 08:00"
        /// </summary>
        /// <param name="dateToConvert">Requested time for convert</param>
        /// <returns></returns>
        private string TimeConvert(DateTime dateToConvert)
        {
            string text = default(string);

            // Times already reached or past show a single space, not an empty string.
            if (DateTime.Now >= dateToConvert)
            {
                text = $" ";
                return text;
            }

            var diff = dateToConvert.Subtract(DateTime.Now);

            // Only today's date in UTC gets the relative forms; a start under 12 hours away but on
            // the next UTC date falls through and stays null.
            if (dateToConvert.ToUniversalTime().Date == DateTime.UtcNow.ToUniversalTime().Date)
            {
                // Under one minute ahead matches no branch, so the result is null.
                if (1 <= diff.TotalMinutes && diff.TotalMinutes < 3)
                    text = dateToConvert.ToString("HH:mm");//exact time in the format '15:05'

                else if (3 <= diff.TotalMinutes && diff.TotalMinutes < 90)
                    text = $"{(int)Math.Floor(diff.TotalMinutes)} min"; // "3 min"; "5 min"; "45 min"; "80 min" - rounding down shown!

                else if (90 <= diff.TotalMinutes && diff.TotalHours < 12)
                {
                    // Example: 150.5 minutes gives TotalHours 2.5 and 30.5 % 60, shown as "2h
                    // 30min"; 120.4 minutes leaves 0.4 % 60, shown as "2h".
                    if (diff.TotalMinutes % 60 >= 1)  //situations like "1h 30min"; "2h"; "11h 30min" etc. - rounding down shown!
                        text = $"{(int)Math.Floor(diff.TotalHours)}h {(int)Math.Floor(diff.TotalMinutes % 60)}min";
                    else text = $"{(int)Math.Floor(diff.TotalHours)}h";
                }
            }

            // Applies on any date and overrides the branches above, since diff over 12 hours never
            // fits them anyway.
            if (diff.TotalHours >= 12) //12h
                text = EmitHelper.GetPlayerLocalDateTime(dateToConvert, "dd.MM, HH:mm");// "21.11, 15:05"; "Today, 15:05"; "Tomorrow, 07:15"; "Friday, 08:00"

            return text;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
