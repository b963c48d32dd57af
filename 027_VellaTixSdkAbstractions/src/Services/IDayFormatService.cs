namespace VellaTix.Sdk.Abstractions.Services
{
    using System;

    /// <summary>
    /// Day labels and date formats for the programme guide.
    /// </summary>
    public interface IDayFormatService
    {
        /// <summary>
        /// newDayStartHour sets the hour when a guide day begins, so shows after midnight but
        /// before it still count as the day before.
        /// </summary>
        string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, int newDayStartHour, bool useShortNames = false);
        string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, bool includeDate, bool useShortNames = false);
        string GetAssetDay(DateTimeOffset? start, DateTimeOffset? stop, int newDayStartHour, bool includeDate, bool includeName = true, bool useShortNames = false);
        string GetAssetDay(DateTimeOffset start, DateTimeOffset stop, bool isLive = false, bool isSoon = false);
        /// <summary>
        /// isPremiereDate and dateFormat let premiere dates be formatted differently from guide
        /// slots.
        /// </summary>
        string GenerateNameOfWeekDay(DateTimeOffset? date, int newDayStartHour, bool useShortNames = false, bool includeDate = false, bool includeName = true, bool isPremiereDate = false, string dateFormat = null);
        /// <summary>
        /// The format getters return pattern strings used by the label methods.
        /// </summary>
        string GetFullDateTimeFormat();
        string GetPartialDateTimeFormat();
        string GetFullDateFormat();
        string GetPartialDateFormat();
        string GetDefaultTimeFormat();
    }
}
