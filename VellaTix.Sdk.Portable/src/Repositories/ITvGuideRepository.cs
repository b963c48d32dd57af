/*
 * Builds and updates the TV guide state. It reads the page live data from a given Realm, fills
 * channels, days, hours and prime time, and updates the guide by channel, by hour or by prime
 * time.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Models;
using Realms;

namespace VellaTix.Sdk.Portable.Repositories
{
    public interface ITvGuideRepository
    {
        TvGuideLiveData GetPageLiveData(Realm realm);

        Task FillAvailableChannelsAsync();

        Task FillAvailableDaysAsync();

        /// <summary>
        /// FillHours and FillPrimeTime are synchronous, while channels and days are filled
        /// asynchronously.
        /// </summary>
        void FillHours();

        void UpdateSelectedChannel(string channelCodename);

        Task UpdateTvGuideByChannelsAsync(string newChannelCodename = null, DateTime? day = null);

        /// <summary>
        /// isTablet and isSingleProgramForChannel are taken by both the by-hour and the prime-time
        /// update.
        /// </summary>
        Task UpdateTvGuideByHoursAsync(bool isTablet, DateTime? dateTime = null, HourMinuteModel hourMinuteModel = null, bool isSingleProgramForChannel = false);

        /// <summary>
        /// Returns a bool in a Task and takes whether to load the next items.
        /// </summary>
        Task<bool> IncrementalLoadTvGuideByHour(bool shouldLoadNextItems);

        Task UpdateTvGuideByPrimeTimeAsync(HourMinuteModel hourMinuteModel, bool isTablet, bool isSingleProgramForChannel = false);

        void FillPrimeTime();
    }
}
