using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.Portable.Services
{
    /// <summary>
    /// Keeps the advert time ranges of the playing asset and tells whether the player is inside one.
    /// </summary>
    public interface IAdProtectionMarkerService
    {
        void UpdateMarkers(PingResponseAdditionalData playbackConditionInfo);

        void UpdateMarkers(Dictionary<string, object> additionalInfo);

        AdInformation GetAdInformation(double currentTimeInSeconds);

        AdSkipInformation GetSkipAdInformation(double currentTimeInSeconds, double timeToSkip);

        AdInformation GetInformationAboutAdForCurrentTime(PlayerModel playerModel, int startTimeshiftSecondsMargin);

        AdSkipInformation GetInformationAboutSkipAdForCurrentTime(PlayerModel playerModel, int startTimeshiftSecondsMargin, double seekingTime);
    }
}
