/*
 * Decides whether a programme may be played as catch-up. It combines the SDK catch-up switch, the
 * user's catch-up agreement, whether the programme ended longer ago than a delay built from
 * settings, and either channel entitlement or a tile's banner window. The delay is computed once
 * in the constructor and reused by every check.
 */
using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class CatchupPermissionService : ICatchupPermissionService
    {
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly ISettingsManager settingsManager;
        private readonly IServerTime serverTime;
        protected readonly IUserManager userManager;
        private readonly TimeSpan npvrPublicationDelayTimeSpan;

        public CatchupPermissionService(
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ISettingsManager settingsManager,
            IServerTime serverTime,
            IUserManager userManager)
        {
            this.configurationContainer = configurationContainer;
            this.settingsManager = settingsManager;
            this.serverTime = serverTime;
            this.userManager = userManager;

            var npvrPublicationDelaySeconds = this.settingsManager.GetSetting("Video.Pvr.General.NpvrPublicationDelaySeconds", 5);
            var stopTimeMinutesMargin = this.settingsManager.GetSetting("Video.Pvr.General.StopTimeMinutesMargin", 5);
            // Minutes come from the stop-time margin and seconds from the publication delay. With
            // both defaults of 5 this is 5 min 5 s, so a programme stopping at 20:00 counts as
            // finished only after 20:05:05.
            this.npvrPublicationDelayTimeSpan = new TimeSpan(0, stopTimeMinutesMargin, npvrPublicationDelaySeconds);
        }

        public bool CheckCatchupPermission(AssetLiveData program, IProgramTileDto programTileDto)
        {
            if (!this.configurationContainer.Configuration.IsCatchupEnabled)
            {
                return false;
            }

            var isPlusPack = !this.userManager.UserProfile.CatchupAgreementMissing;
            var now = this.serverTime.Now;
            // A programme with no stop time counts as finished. Otherwise it must have ended more
            // than the combined margin and publication delay ago.
            var isFinished = program.Stop == null || now - this.npvrPublicationDelayTimeSpan > program.Stop;
            var isFreeAccess = program.IsFreeAccess;

            // For a logged-in user, a non-free programme becomes accessible if any available
            // channel has the programme's channel id, has catch-up enabled and has a CatchupFrom
            // at or before the programme start. A missing profile, channel list or start time
            // yields false.
            if (this.userManager.IsLoggedIn && !program.IsFreeAccess)
            {
                isFreeAccess = this.userManager.UserProfile?.AvailableChannels?.Any(channel =>
                                   channel.Id == program.ChannelLiveData.Id &&
                                   channel.CatchupEnabled &&
                                   program.Start != null &&
                                   channel.CatchupFrom <= program.Start) ==
                               true;
            }

            // Anonymous users whose tile has both availability dates are judged by that banner
            // window instead of free access. Both bounds are exclusive, so the exact start or end
            // instant does not count.
            if (programTileDto != null && !this.userManager.IsLoggedIn && programTileDto.CatchupAvailableFrom != null &&
                programTileDto.CatchupAvailableTo != null)
            {
                var isAvailableBanner = programTileDto.CatchupAvailableFrom.Value < now && programTileDto.CatchupAvailableTo.Value > now;

                return program.IsCatchupEnabled &&
                       isFinished &&
                       !program.IsBlackouted &&
                       isAvailableBanner &&
                       isPlusPack;
            }

            return program.IsCatchupEnabled &&
                   isFinished &&
                   // ReSharper disable once RedundantBoolCompare
                   isFreeAccess == true &&
                   !program.IsBlackouted &&
                   isPlusPack;
        }
    }
}
