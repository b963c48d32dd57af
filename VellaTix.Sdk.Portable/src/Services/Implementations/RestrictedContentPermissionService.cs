/*
 * Decides whether an asset may be shown by working out three flags for it: whether it is adult
 * content, whether it is above the parental-control age limit, and whether its channel is on the
 * user's locked-channels playlist. GetLockedContentResultAsync loads the asset from the live-data
 * store and computes each flag. It checks the channel only after refreshing that playlist from the
 * repository. It then returns the first prebuilt result object in a fixed list whose three flags
 * equal the computed ones. The list is built once in the constructor and never changes, so every
 * call compares against the same instances.
 */
using VellaTix.Sdk.Portable.Infrastructure.RestrictedContent;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.RealmDb;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RestrictedContentPermissionService : IRestrictedContentPermissionService
    {
        private readonly IPlaylistDtoRepository playlistDtoRepository;
        protected readonly IParentalControlManager parentalControlManager;
        private readonly ILiveDataDb liveDataDb;
        private readonly ITilesDtoDb tilesDtoDb;
        protected readonly IPinDialogService pinDialogService;
        protected readonly IStringsService stringsService;
        protected readonly IUserManager userManager;
        private readonly List<IRestrictedContent> restrictedContentMessageList;

        public RestrictedContentPermissionService(
            IPlaylistDtoRepository playlistDtoRepository,
            IParentalControlManager parentalControlManager,
            ILiveDataDb liveDataDb,
            ITilesDtoDb tilesDtoDb,
            IPinDialogService pinDialogService,
            IStringsService stringsService,
            IUserManager userManager)
        {
            this.playlistDtoRepository = playlistDtoRepository;
            this.parentalControlManager = parentalControlManager;
            this.liveDataDb = liveDataDb;
            this.tilesDtoDb = tilesDtoDb;
            this.pinDialogService = pinDialogService;
            this.stringsService = stringsService;
            this.userManager = userManager;
            restrictedContentMessageList = RestrictedContentMessageListBuilder();
        }

        /// <summary>
        /// True only when parental control is on, the asset and its rating are present, and the
        /// rating is strictly above the limit; with a limit of 16, a rating of 16 gives false and
        /// 18 gives true.
        /// </summary>
        public bool IsParentalControlEnabled(AssetLiveData asset)
        {
            if (parentalControlManager.ParentalControl.IsParentalControlEnabled && asset != null && asset.AgeRating != null)
            {
                var assetAgeRating = asset.AgeRating;
                var controlAgeLimit = parentalControlManager.ParentalControl.AgeLimit;

                return assetAgeRating > controlAgeLimit;
            }

            return false;
        }

        /// <summary>
        /// Logged-out users are never treated as having locked channels, and no sync is attempted
        /// for them.
        /// </summary>
        public async Task<bool> IsChannelLockedAsync(string channelCodename)
        {
            if (!userManager.IsLoggedIn)
            {
                return false;
            }

            // The playlist is synced and awaited before it is read, so the lookup below sees the
            // refreshed content.
            await playlistDtoRepository.SyncContentListAsync(PlaylistType.LockedChannels).ConfigureAwait(false);

            // The pair is disposed when the method returns, so the dto is read only within this
            // call.
            using var dtoPair = playlistDtoRepository.GetContentListDto(PlaylistType.LockedChannels);
            var dto = dtoPair.Item;

            if (dto is null)
            {
                return false;
            }

            return dto.PlaylistDictionary.ContainsKey(channelCodename);
        }

        public async Task<IRestrictedContent> GetLockedContentResultAsync(string assetId)
        {
            // A missing asset leaves asset null; the adult and parental flags then fall back to
            // false.
            using var assetPair = liveDataDb.Find<AssetLiveData>(assetId);
            var asset = assetPair.Item;

            var isAdultContent = asset?.IsAdultContent ?? false;
            var isParentalControlEnabled = IsParentalControlEnabled(asset);
            // With no asset or channel the codename passed is empty, yet a logged-in user's
            // playlist is still synced.
            var isChannelLocked = await IsChannelLockedAsync(asset?.ChannelLiveData?.Codename ?? string.Empty).ConfigureAwait(false);

            // Yields null when no entry carries this exact flag combination; if two entries shared
            // one, the earlier in the list would win.
            return restrictedContentMessageList.FirstOrDefault(
                message => message.IsAdultContent.Equals(isAdultContent)
                    && message.IsChannelLocked.Equals(isChannelLocked)
                    && message.IsParentalControlEnabled.Equals(isParentalControlEnabled));
        }

        private List<IRestrictedContent> RestrictedContentMessageListBuilder()
        {
            return new List<IRestrictedContent>
            {
                 new ContentAvailableResult(),
                 new IsAdultIsParentalControlIsChannelLockedResult(),
                 new IsAdultIsChannelLockedResult(),
                 new IsAdultIsParentalControlResult(),
                 new IsAdultResult(),
                 new IsParentalControlIsChannelLockedResult(),
                 new IsChannelLockedResult(),
                 new IsParentalControlResult()
            };
        }
    }
}
