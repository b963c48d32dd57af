/*
 * Formats asset start and stop times as day labels and week-day names, and exposes full, partial
 * and default date and time format strings.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;

    public interface IDayFormatService
    {
        /// <summary>
        /// The GetAssetDay overloads are told apart only by their parameter lists, so the argument
        /// types decide which one a call binds to.
        /// </summary>
        string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, int newDayStartHour, bool useShortNames = false);
        string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, bool dayFormat = true, bool includeTime = false);
        string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, int newDayStartHour, bool isDynamic, bool hideYear, bool addHour);
        /// <summary>
        /// This overload alone takes non-nullable times, together with live and soon flags.
        /// </summary>
        string GetAssetDay(DateTimeOffset start, DateTimeOffset stop, bool isLive = false, bool isSoon = false);
        /// <summary>
        /// Every option here has a default, so a call may pass only the date.
        /// </summary>
        string GenerateNameOfWeekDay(DateTimeOffset? date, int newDayStartHour = 0, bool useShortNames = false, bool includeDate = false, bool includeName = true, string dateFormat = null, bool isPremiereDate = false, bool appendDayNumber = false);
        string GetFullDateTimeFormat();
        string GetPartialDateTimeFormat();
        string GetFullDateFormat();
        string GetPartialDateFormat();
        string GetDefaultTimeFormat();
    }
}
