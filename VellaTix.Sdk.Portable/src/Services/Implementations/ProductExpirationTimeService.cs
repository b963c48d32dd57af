/*
 * Works out catch-up and network recording limits for a channel from the current user's profile.
 * Each method finds the channel by id among the profile's available channels; a missing profile,
 * channel list, channel or start time ends early. Expiry methods then return
 * DateTimeOffset.MaxValue to mean no limit, and the start-time checks return false.
 */
using VellaTix.Sdk.Abstractions.Services;
using System.Linq;
using System;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ProductExpirationTimeService : IProductExpirationTimeService
    {
        private readonly IUserManager userManager;

        public ProductExpirationTimeService(IUserManager userManager)
        {
            this.userManager = userManager;
        }

        public DateTimeOffset GetNpvrExpirationDate(int channelId, DateTimeOffset? startTime)
        {
            var result = DateTimeOffset.MaxValue;
            var channelInfo = userManager.UserProfile?.AvailableChannels?.FirstOrDefault(c => c.Id == channelId);
            if (!startTime.HasValue || channelInfo == null)
                return result;

            var retention = channelInfo.NpvrRetentionSeconds;
            // A retention of zero counts as unlimited, like a missing one; otherwise a start of
            // 10:00 with 3600 seconds expires at 11:00.
            if (!retention.HasValue || retention.Value == 0)
                return DateTimeOffset.MaxValue;
            return startTime.Value.AddSeconds(retention.Value);
        }

        public bool CheckCatchupStartTime(int channelId, DateTimeOffset? startTime)
        {
            var catchupFrom = userManager.UserProfile?.AvailableChannels?.FirstOrDefault(c => c.Id == channelId)
                ?.CatchupFrom;
            if (!startTime.HasValue || !catchupFrom.HasValue)
                return false;
            // Both values are known here, so this only checks that the programme starts no earlier
            // than the channel's catch-up window.
            return startTime >= catchupFrom;
        }

        public bool CheckNpvrStartTime(int channelId, DateTimeOffset? startTime)
        {
            var npvrFrom = userManager.UserProfile?.AvailableChannels?.FirstOrDefault(c => c.Id == channelId)
                ?.NpvrFrom;
            if (!startTime.HasValue || !npvrFrom.HasValue)
                return false;
            // Same rule as the catch-up check, but against the channel's recording window start.
            return startTime >= npvrFrom;
        }

        public DateTimeOffset GetCatchupExpirationDate(int channelId, DateTimeOffset? startTime)
        {
            var result = DateTimeOffset.MaxValue;
            var catchupBackDays = userManager.UserProfile?.AvailableChannels?.FirstOrDefault(c => c.Id == channelId)
                ?.CatchupBackDays;
            if (!catchupBackDays.HasValue || !startTime.HasValue)
                return result;
            // Back days are added to the start time, so 7 days makes the programme expire one week
            // after it began.
            result = startTime.Value.AddDays(catchupBackDays.Value);
            return result;
        }
    }
}
