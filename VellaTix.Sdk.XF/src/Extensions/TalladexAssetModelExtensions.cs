/*
 * Sets an asset's availability label from its schedule, its recording state and the user's login
 * state. Three cases get a hidden, empty label: assets that are not live, assets with neither
 * catch-up nor recording, and recordings without a retention time. Otherwise an expiry moment is
 * chosen, and if it is not the default value the label shows that moment's weekday name followed
 * by its date and time.
 */
using System;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class TalladexAssetModelExtensions
    {
        public static void UpdateAvailabilityLabel(
            this TalladexAssetModel model,
            IDayFormatService dayFormatService,
            IUserManager userManager,
            IStringsService stringsService,
            IProductExpirationTimeService productExpirationTimeService,
            TalladexSdkConfiguration configuration)
        {
            if (EpgUtil.GetAssetType(model.Start, model.Stop) != AssetType.Live ||
                (!(model.IsCatchupEnabled || model.IsRecorded)
                || (model.IsRecorded && !model.RetentionTime.HasValue)))
            {
                model.IsAvailabilityInfoVisible = false;
                model.AvailabilityDescription = string.Empty;
                return;
            }

            // Precedence: a recording uses its retention time. Otherwise a logged-out user with a
            // catch-up end gets that end. Otherwise the service derives the expiry from the
            // channel and the start.
            var availableToUtc = model.IsRecorded
                ? (model.RetentionTime ?? DateTimeOffset.MaxValue)
                : (!userManager.IsLoggedIn && model.CatchupAvailableTo.HasValue)
                    ? model.CatchupAvailableTo.Value
                    : productExpirationTimeService.GetCatchupExpirationDate(model.ChannelId, model.Start);

            model.IsAvailabilityInfoVisible = availableToUtc != default;

            // The leading comma lets the date follow the weekday name.
            var namefFrormat = ", dd.MM HH:mm";

            // The year test uses the asset's start, not the expiry. A start in another year adds
            // the year, and the dot-after-month option applies only within the current year.
            if (model.Start.Year != DateTimeOffset.Now.Year)
            {
                namefFrormat = ", dd.MM.yyyy HH:mm";
            }
            else if (configuration.AddDotAfterMonth)
            {
                namefFrormat = ", dd.MM. HH:mm";
            }

            if (model.IsAvailabilityInfoVisible)
            {
                // The result reads as a space, the weekday name, then the date part, for example "
                // <weekday>, dd.MM HH:mm".
                model.AvailabilityDescription = " " +
                                                 dayFormatService.GenerateNameOfWeekDay(availableToUtc);
                model.AvailabilityDescription += string.Format(availableToUtc.ToString(namefFrormat));
            }
        }
    }
}
