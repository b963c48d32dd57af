using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// One day of the TV guide's date picker: the date and the text shown for it (today,
    /// tomorrow and yesterday by word, other days by name in the application language).
    /// </summary>
    public class DatePickerModel : BaseModel
    {
        public DatePickerModel(DateTime date, string languageCode, string todayText, string tomorrowText, string yesterdayText)
        {
            Date = date.Date;
            var today = DateTime.Today;
            if (Date == today)
            {
                Title = todayText;
            }
            else if (Date == today.AddDays(1))
            {
                Title = tomorrowText;
            }
            else if (Date == today.AddDays(-1))
            {
                Title = yesterdayText;
            }
            else
            {
                Title = Date.ToString("ddd dd.MM", GetCulture(languageCode));
            }
        }

        public DateTime Date { get; }

        public string Title { get; }

        public override string ToString() => Title;

        public override bool Equals(object obj) => obj is DatePickerModel other && other.Date == Date;

        public override int GetHashCode() => Date.GetHashCode();

        private static CultureInfo GetCulture(string languageCode)
        {
            try
            {
                return string.IsNullOrEmpty(languageCode) ? CultureInfo.CurrentCulture : new CultureInfo(languageCode);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.CurrentCulture;
            }
        }
    }
}
