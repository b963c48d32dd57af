using System;
using System.Collections.Generic;
using System.Globalization;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Day labels of programmes and assets ("Today", "Tomorrow", a weekday or a date, with or without
    /// the time), in local time and the app culture. newDayStartHour moves the start of a TV day:
    /// with 5, a programme at 02:00 still belongs to the day before.
    /// </summary>
    public class DayFormatService : IDayFormatService
    {
        private readonly IStringsService stringsService;

        public DayFormatService(IStringsService stringsService)
        {
            this.stringsService = stringsService;
        }

        /// <summary>
        /// The day of start ("Today", a weekday...), short weekday names if useShortNames.
        /// </summary>
        public string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, int newDayStartHour, bool useShortNames = false)
        {
            return GenerateNameOfWeekDay(start, newDayStartHour, useShortNames, includeDate: false, includeName: true);
        }

        /// <summary>
        /// The day of start: its name if dayFormat ("Today", a weekday), else its date; with the
        /// start time if includeTime.
        /// </summary>
        public string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, bool dayFormat = true, bool includeTime = false)
        {
            if (start == null)
            {
                return string.Empty;
            }

            var day = dayFormat
                ? GenerateNameOfWeekDay(start, 0)
                : start.Value.ToLocalTime().ToString(GetFullDateFormat(), CultureInfo.CurrentCulture);
            return includeTime ? Join(day, FormatTime(start.Value)) : day;
        }

        /// <summary>
        /// isDynamic: relative to today ("Today", "Tomorrow", else weekday and date); otherwise the
        /// date, without the year if hideYear. addHour appends the start time.
        /// </summary>
        public string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, int newDayStartHour, bool isDynamic, bool hideYear, bool addHour)
        {
            if (start == null)
            {
                return string.Empty;
            }

            string day;
            if (isDynamic)
            {
                var isNear = Math.Abs(DaysFromToday(start.Value, newDayStartHour)) <= 1;
                day = GenerateNameOfWeekDay(start, newDayStartHour, includeDate: !isNear, includeName: true);
            }
            else
            {
                day = start.Value.ToLocalTime().ToString(hideYear ? GetPartialDateFormat() : GetFullDateFormat(), CultureInfo.CurrentCulture);
            }

            return addHour ? Join(day, FormatTime(start.Value)) : day;
        }

        /// <summary>
        /// Banner labels: a live programme shows "Now" and its time span, a coming one its day and
        /// start time, any other its day.
        /// </summary>
        public string GetAssetDay(DateTimeOffset start, DateTimeOffset stop, bool isLive = false, bool isSoon = false)
        {
            if (isLive)
            {
                return Join(stringsService.Format("sdk.now"), $"{FormatTime(start)} - {FormatTime(stop)}");
            }

            var day = GenerateNameOfWeekDay(start, 0);
            return isSoon ? Join(day, FormatTime(start)) : day;
        }

        public string GenerateNameOfWeekDay(DateTimeOffset? date, int newDayStartHour = 0, bool useShortNames = false, bool includeDate = false,
            bool includeName = true, string dateFormat = null, bool isPremiereDate = false, bool appendDayNumber = false)
        {
            if (date == null)
            {
                return string.Empty;
            }

            var localDate = date.Value.ToLocalTime();
            var parts = new List<string>();
            if (includeName)
            {
                var days = DaysFromToday(date.Value, newDayStartHour);
                // A premiere is named by its weekday, never "Yesterday"/"Tomorrow".
                var relative = isPremiereDate ? null : RelativeDayName(days);
                var dayName = relative ?? (useShortNames
                    ? CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(TvDay(localDate, newDayStartHour).DayOfWeek)
                    : CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(TvDay(localDate, newDayStartHour).DayOfWeek));
                parts.Add(appendDayNumber ? $"{dayName} {TvDay(localDate, newDayStartHour).Day}" : dayName);
            }

            if (includeDate || isPremiereDate)
            {
                parts.Add(localDate.ToString(dateFormat ?? GetPartialDateFormat(), CultureInfo.CurrentCulture));
            }

            return string.Join(", ", parts);
        }

        public string GenerateNameOfWeekDay(DateTimeOffset? date, int newDayStartHour, bool useShortNames, bool includeDate, bool includeName,
            bool isPremiereDate, string dateFormat)
        {
            return GenerateNameOfWeekDay(date, newDayStartHour, useShortNames, includeDate, includeName, dateFormat, isPremiereDate, false);
        }

        public string GetFullDateTimeFormat() => $"{GetFullDateFormat()} {GetDefaultTimeFormat()}";

        public string GetPartialDateTimeFormat() => $"{GetPartialDateFormat()} {GetDefaultTimeFormat()}";

        public string GetFullDateFormat() => "dd.MM.yyyy";

        public string GetPartialDateFormat() => "dd.MM";

        public string GetDefaultTimeFormat() => "HH:mm";

        private string FormatTime(DateTimeOffset date) => date.ToLocalTime().ToString(GetDefaultTimeFormat(), CultureInfo.InvariantCulture);

        private static string Join(string day, string time) => string.IsNullOrEmpty(day) ? time : $"{day}, {time}";

        private string RelativeDayName(int days)
        {
            switch (days)
            {
                case -1:
                    return stringsService.Format("sdk.yesterday");
                case 0:
                    return stringsService.Format("sdk.today");
                case 1:
                    return stringsService.Format("sdk.tomorrow");
                default:
                    return null;
            }
        }

        private static DateTime TvDay(DateTimeOffset localDate, int newDayStartHour) => localDate.AddHours(-newDayStartHour).Date;

        private static int DaysFromToday(DateTimeOffset date, int newDayStartHour)
        {
            return (TvDay(date.ToLocalTime(), newDayStartHour) - TvDay(DateTimeOffset.Now, newDayStartHour)).Days;
        }
    }
}
