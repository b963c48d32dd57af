/*
 * Builds a FormattedString of detail lines for an asset: its description, a geofencing notice when
 * the asset is not allowed in the region, an upcoming premiere date and an approaching
 * end-of-availability date. Spans are appended in that fixed order. Each block checks what came
 * before it to decide between a paragraph gap and a bullet separator. Dates are formatted in the
 * application culture and drop the year when it matches the server's current year. Visibility
 * depends on server time and the configured ShowingAvailabilityDateDays window.
 */
using System;
using System.Globalization;
using System.Linq;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class SeriesAdditionalInfoConverter : IValueConverter
    {
        /// <summary>
        /// These services are resolved once when the converter is created and reused for every
        /// call.
        /// </summary>
        private readonly ILocalizationService localizationService;
        private readonly IDayFormatService dayFormatService;

        /// <summary>
        /// Protected so that subclasses share the clock used for the visibility and year checks.
        /// </summary>
        protected readonly IServerTime serverTime;
        /// <summary>
        /// Font size for every text span; the gap spans use 8 instead.
        /// </summary>
        private readonly int fontSize = 13;

        public SeriesAdditionalInfoConverter()
        {
            localizationService = SingletonUtil.Resolve<ILocalizationService>();
            serverTime = SingletonUtil.Resolve<IServerTime>();
            dayFormatService = SingletonUtil.Resolve<IDayFormatService>();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-asset values give an empty string rather than a FormattedString.
            if (!(value is AssetLiveData assetLiveData))
                return string.Empty;

            // Style resources are read by key and then cast, so each key used below must exist
            // with a string or Color value as cast.
            var styles = Application.Current.Resources;
            var stringsService = SingletonUtil.Resolve<IStringsService>();
            var formattedText = new FormattedString();

            if (!string.IsNullOrWhiteSpace(assetLiveData.Description))
            {
                formattedText.Spans.Add(new Span
                {
                    Text = assetLiveData.Description,
                    FontSize = fontSize,
                    FontFamily = (string)styles["FontRegular"],
                    TextColor = (Color)styles["ColorTextLight"]
                });
            }

            if (!assetLiveData.IsAllowedInRegion)
            {
                formattedText.Spans.Add(new Span
                {
                    Text = stringsService.Format("sdk.geofencingAssetText"),
                    FontSize = fontSize,
                    FontFamily = (string)styles["FontRegular"],
                    TextColor = (Color)styles["ColorAssetMessage"]
                });
            }

            var appCultureInfo = SingletonUtil.Resolve<ILocalizationService>();

            if (IsPremiereDateVisible(assetLiveData))
            {
                // A smaller double newline separates the premiere block from any description or
                // geofencing text; when nothing comes before it, no gap is added.
                if (formattedText.Spans.Any())
                {
                    formattedText.Spans.Add(new Span() { Text = "\n\n", FontSize = 8 });
                }

                formattedText.Spans.Add(new Span
                {
                    Text = $"{stringsService.Format("sdk.moviePremiere")} ",
                    FontFamily = (string)styles["FontRegular"],
                    FontSize = fontSize,
                    TextColor = (Color)styles["ColorSecondary"]
                });

                // PremiereDate has a value here because IsPremiereDateVisible returns false when
                // it has none.
                formattedText.Spans.Add(new Span()
                {
                    Text = GetPremiereFormattedDate(assetLiveData.PremiereDate.Value),
                    FontFamily = (string)styles["FontBold"],
                    TextColor = (Color)styles["ColorSecondary"],
                    FontSize = fontSize,
                    FontAttributes = FontAttributes.Bold
                });
            }

            if (IsEndPublishDateVisible(assetLiveData))
            {
                // When a premiere line is shown, the availability text continues on the same line
                // after a bullet. Otherwise it starts a new paragraph, and only if earlier spans
                // exist.
                if (IsPremiereDateVisible(assetLiveData))
                {
                    formattedText.Spans.Add(new Span()
                    {
                        Text = "  •  ",
                        FontSize = fontSize,
                        FontFamily = (string)styles["FontRegular"],
                        TextColor = (Color)styles["ColorAssetMessage"]
                    });
                }
                else
                {
                    if (formattedText.Spans.Any())
                    {
                        formattedText.Spans.Add(new Span() { Text = "\n\n", FontSize = 8, FontFamily = (string)styles["FontRegular"] });
                    }
                }

                formattedText.Spans.Add(new Span()
                {
                    Text = $"{stringsService.Format("sdk.availableTo")} ",
                    FontSize = fontSize,
                    FontFamily = (string)styles["FontRegular"],
                    TextColor = (Color)styles["ColorAssetMessage"]
                });

                // EndPublishDate has a value here because IsEndPublishDateVisible returns false
                // when it has none.
                formattedText.Spans.Add(new Span()
                {
                    Text = GetEndPublishFormattedDate(assetLiveData.EndPublishDate.Value),
                    FontFamily = (string)styles["FontBold"],
                    FontSize = fontSize,
                    TextColor = (Color)styles["ColorPrimaryContrastLight"],
                    FontAttributes = FontAttributes.Bold
                });
            }

            return formattedText;
        }

        /// <summary>
        /// Premiere format is the abbreviated day name, then the date, then the default time. The
        /// full date format, which includes the year, is used outside the current year.
        /// </summary>
        protected virtual string GetPremiereFormattedDate(DateTimeOffset date)
        {
            return GetFormattedStringDate(
                date,
                "ddd" + ", " + dayFormatService.GetPartialDateFormat() + ", " + dayFormatService.GetDefaultTimeFormat(),
                "ddd" + ", " + dayFormatService.GetFullDateFormat() + ", " + dayFormatService.GetDefaultTimeFormat());
        }

        /// <summary>
        /// Same pattern as the premiere format without the time part.
        /// </summary>
        protected virtual string GetEndPublishFormattedDate(DateTimeOffset date)
        {
            return GetFormattedStringDate(
                date,
                "ddd" + ", " + dayFormatService.GetPartialDateFormat(),
                "ddd" + ", " + dayFormatService.GetFullDateFormat());
        }

        /// <summary>
        /// Both dates are converted to device-local time before their years are compared, so the
        /// choice near year end follows the local calendar. Formatting uses the application
        /// culture, not the binding's culture argument.
        /// </summary>
        protected virtual string GetFormattedStringDate(DateTimeOffset date, string formatWithoutYear, string formatWithYear)
        {
            var isCurrentYear = date.LocalDateTime.Year == serverTime.Now.LocalDateTime.Year;

            var format = isCurrentYear ? formatWithoutYear : formatWithYear;

            return date.LocalDateTime.ToString(format, localizationService.GetApplicationCultureInfo());
        }

        #region Private methods

        private bool IsEndPublishDateVisible(AssetLiveData asset)
        {
            // The configuration is read on each call. Example: with 7 days, an end date 3 days
            // ahead is shown and one 10 days ahead is not. End dates that have already passed also
            // meet this check.
            var showDays = SingletonUtil.Resolve<IConfigurationContainer<TalladexSdkConfiguration>>().Configuration.ShowingAvailabilityDateDays;
            if (!asset.EndPublishDate.HasValue)
            {
                return false;
            }

            return asset.EndPublishDate.Value < serverTime.Now.AddDays(showDays);
        }

        private bool IsPremiereDateVisible(AssetLiveData asset)
        {
            if (!asset.PremiereDate.HasValue)
            {
                return false;
            }

            // Only premieres strictly after the server's current time are shown.
            return asset.PremiereDate > serverTime.Now;
        }
        #endregion

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
