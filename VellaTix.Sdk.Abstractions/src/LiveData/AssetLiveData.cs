/*
 * Stores one tile as a Realm object keyed by Id, so its flags, ready-to-show texts, image
 * addresses and sizes, links to channel, banner, purchase and series data, and lists of related
 * items persist and can be bound to. DeepClone builds an unmanaged copy by reflection, then
 * replaces the parts a plain property copy cannot handle.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Realms;
using Xamarin.Forms;
using Dordenor.Modules.Mobile.Data;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>
    /// The stored state of one tile (programme, channel, VOD, series, episode, recording) that pages and cells bind to.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AssetLiveData : RealmObject, IBaseTileLiveData
    {
        /// <summary>
        /// Realm primary key, so Id must be unique among stored assets; DeepClone copies it, so a
        /// clone carries the same key as its source.
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }
        public string Type { get; set; }
        public string Codename { get; set; }
        public int OriginEntityId { get; set; }
        public string Fingerprint { get; set; }
        public AssetType AssetType { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string TitleWithSubtitle { get; set; }
        public string TitleDescription { get; set; }
        public string EpisodeWithTitleAndSubtitle { get; set; }
        public string TitleOfNextWithNextPrefix { get; set; }
        public string GenreWithSeasonEpisode { get; set; }
        public string TimeGenreSeasonEpisodeDescription { get; set; }
        public string AssetTime { get; set; }
        public string DateDescription { get; set; }
        public string HourOnChannelDescription { get; set; }
        public string AvailabilityDescription { get; set; }
        public string PreChannelDescription { get; set; }
        public bool IsPreChannelDescriptionVisible { get; set; }
        public bool IsRestrictionIconVisible { get; set; }
        public bool IsGradientVisible { get; set; }
        public double ContinueWatchingProgressPercent { get; set; }
        public double ChannelIconOpacity { get; set; }
        public Thickness LogoMarginOnChannelTile { get; set; }
        public string SeriesTitle { get; set; }
        public string Description { get; set; }
        public string TinyDescription { get; set; }
        public string Genre { get; set; }
        public int? AgeRating { get; set; }
        public string AgeRatingDescription { get; set; }
        public int? SeasonNumber { get; set; }
        public int? EpisodeNumber { get; set; }
        public string SeasonEpisodeShortForm { get; set; }
        public string SeriesId { get; set; }
        public string SeriesCodename { get; set; }
        public string NextAssetId { get; set; }
        public int RecordingId { get; set; }
        public string NextEpisodeId { get; set; }
        public string PreviousEpisodeId { get; set; }
        /// <summary>
        /// Start and Stop are the raw times; StartTime and the description strings hold the text
        /// shown for them.
        /// </summary>
        public DateTimeOffset Start { get; set; }
        public DateTimeOffset Stop { get; set; }
        public string StartTime { get; set; }
        public DateTimeOffset PublishDate { get; set; }
        public DateTimeOffset? EndPublishDate { get; set; }
        public DateTimeOffset? PremiereDate { get; set; }
        public int DurationSeconds { get; set; }
        public int StartPosition { get; set; }
        public double ProgressNormalized { get; set; }
        public bool HasBeenWatched { get; set; }
        public bool IsBeingWatched { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsSelected { get; set; }
        public bool IsFavorite { get; set; }
        public bool IsInVodsCollection { get; set; }
        public bool IsFreeAccess { get; set; }
        public bool CanPlay { get; set; }
        public bool IsStreamAvailable { get; set; }
        public bool IsAdultContent { get; set; }
        public bool AutoPlay { get; set; }
        public bool IsPinHandled { get; set; }
        public bool GuestCanPlay { get; set; }
        public bool IsPlayVisible { get; set; }
        public bool IsPlayClicked { get; set; }
        public bool IsAllowedInRegion { get; set; }
        public bool IsBlackouted { get; set; }
        public bool IsGeneralRestrictionIconVisible { get; set; }
        public bool IsCatchupEnabled { get; set; }
        public bool IsNpvrEnabled { get; set; }
        public bool IsSeriesRecordingEnabled { get; set; }
        public bool CanRecordNetworkPvr { get; set; }
        public bool CanRecordSeriesNetworkPvr { get; set; }
        public bool IsRecorded { get; set; }
        public bool IsLocalPvrEnabled { get; set; }
        public bool CanRecordLocalPvr { get; set; }
        public bool IsPpv { get; set; }
        public bool IsStarred { get; set; }
        public string EpisodeToPlayDescription { get; set; }
        public bool IsAllowedInPackage { get; set; }
        /// <summary>
        /// Ignored keeps this flag out of the stored object, so it lives only on the instance;
        /// DeepClone still copies it because it is a writable public property.
        /// </summary>
        [Ignored]
        public bool IsLastItem { get; set; }
        public bool IsRecordedIconVisible { get; set; }
        public bool IsScheduled { get; set; }
        public bool IsSeriesScheduled { get; set; }
        public bool IsRecordingOperationExecuting { get; set; }
        public int? RecordingOrderId { get; set; }
        public bool HasAudioDescription { get; set; }
        public bool HasSignLanguage { get; set; }
        public bool HasSubtitles { get; set; }
        public bool IsChannelIconVisible { get; set; }
        public bool IsTitleLogoVisible { get; set; }
        public VellaTix.Sdk.Abstractions.Contracts.Messages.ImageRoleEnum ImageRole { get; set; }
        public string ImageDescription { get; set; }
        public string OriginalPosterUrl { get; set; }
        public string NewImagePhotoUrl { get; set; }
        public string NewImagePosterUrl { get; set; }
        public string AssetCategoryImage { get; set; }
        public string TileCategoryImage { get; set; }
        public string AssetImageUrl { get; set; }
        public double AssetImageWidth { get; set; }
        public double AssetImageHeight { get; set; }
        public string AssetPosterUrl { get; set; }
        public double AssetPosterWidth { get; set; }
        public double AssetPosterHeight { get; set; }
        public string AssetTitleLogoUrl { get; set; }
        public double AssetTitleLogoWidth { get; set; }
        public double AssetTitleLogoHeight { get; set; }
        public string CoverTileImageUrl { get; set; }
        public double CoverTileImageWidth { get; set; }
        public double CoverTileImageHeight { get; set; }
        public string CoverTilePosterUrl { get; set; }
        public double CoverTilePosterWidth { get; set; }
        public double CoverTilePosterHeight { get; set; }
        public string TileTitleLogoUrl { get; set; }
        public double TileTitleLogoWidth { get; set; }
        public double TileTitleLogoHeight { get; set; }
        public double TileWidth { get; set; }
        public double TileHeight { get; set; }
        /// <summary>
        /// DeepClone first copies this link and then replaces it with a cloned channel.
        /// </summary>
        public ChannelLiveData ChannelLiveData { get; set; }
        /// <summary>
        /// BannerLiveData, PurchaseLiveData and SeriesDetailsLiveData are copied by reference in
        /// DeepClone, so the clone points at the same objects as the source.
        /// </summary>
        public BannerLiveData BannerLiveData { get; set; }
        public PurchaseLiveData PurchaseLiveData { get; set; }
        public SeriesDetailsLiveData SeriesDetailsLiveData { get; set; }
        /// <summary>
        /// SecondItem and ThirdItem link other assets; DeepClone copies the links, not the assets.
        /// </summary>
        public AssetLiveData SecondItem { get; set; }
        public AssetLiveData ThirdItem { get; set; }
        /// <summary>
        /// Get-only lists: DeepClone's reflection copy skips them because CanWrite is false, and
        /// refills them item by item instead.
        /// </summary>
        public IList<AssetGalleryImage> PhotoGalleryLiveData { get; }
        public IList<AdditionalVideoLiveData> AdditionalVideos { get; }
        public IList<AssetLiveData> NextAssets { get; }
        public IList<AssetLiveData> RecommendedAssets { get; }
        public IList<PeopleListModel> PeopleList { get; }

        /// <summary>
        /// A detached copy: scalar values and links copied, the channel cloned, lists refilled with the
        /// same items.
        /// </summary>
        public AssetLiveData DeepClone()
        {
            // A new, unmanaged instance: it belongs to no realm until added, so changing it does
            // not touch the stored source.
            var clone = new AssetLiveData();
            // DeclaredOnly limits the copy to this class's own properties, so members inherited
            // from RealmObject are neither read nor written. Values are read through the getters,
            // so on a managed source each one comes from the realm.
            foreach (var property in typeof(AssetLiveData).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // The get-only list properties fail this test and are left to the loops below.
                if (property.CanWrite)
                    property.SetValue(clone, property.GetValue(this));
            }
            // Overwrites the reference the loop just copied with a separate channel object; a null
            // channel stays null.
            clone.ChannelLiveData = ChannelLiveData?.DeepClone();
            foreach (var image in PhotoGalleryLiveData)
                clone.PhotoGalleryLiveData.Add(image);
            // Only the additional videos are cloned one by one; the other lists receive the very
            // same item objects as the source.
            foreach (var video in AdditionalVideos)
                clone.AdditionalVideos.Add(video.DeepClone());
            // NextAssets and RecommendedAssets share their asset objects with the source, so
            // editing one of them through the clone changes it for the source too.
            foreach (var asset in NextAssets)
                clone.NextAssets.Add(asset);
            foreach (var asset in RecommendedAssets)
                clone.RecommendedAssets.Add(asset);
            foreach (var people in PeopleList)
                clone.PeopleList.Add(people);
            return clone;
        }
    }
}
