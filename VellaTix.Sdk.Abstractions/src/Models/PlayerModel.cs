using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// What the player pages bind to: the asset played, its time and timeshift state, ads and the player's buttons.
    /// </summary>
    public class PlayerModel : BaseModel
    {
        public string CurrentAssetId { get; set; }
        public VideoType VideoType { get; set; }
        public AssetLiveData AssetDetails { get; set; }

        /// <summary>Opens the stored record of the asset being played; the caller disposes it.</summary>
        public Func<RealmItemPair<AssetLiveData>> GetCurrentAsset { get; set; }

        public bool CanWatchAsset { get; set; }
        public string AssetAvailableAsCatchup { get; set; }
        public bool IsCatchupAvailablePopupVisible { get; set; }
        public bool IsAgeRatingDescriptionVisible { get; set; }
        public bool IsChaptersIconVisible { get; set; }
        public bool IsNextEpisodeEnabled { get; set; }
        public bool IsPreviousEpisodeEnabled { get; set; }
        public bool IsShowingLogo { get; set; }
        /// <summary>The player's top and bottom bars are shown; a tap on the player flips it.</summary>
        public bool ControlsVisibility { get; set; } = true;
        public AdModel AdModel { get; set; } = new AdModel();
        public AdInformationModel AdInformationModel { get; set; } = new AdInformationModel();
        public TimeModel TimeModel { get; set; } = new TimeModel();
        public TimeshiftModel TimeshiftModel { get; set; } = new TimeshiftModel();
        public PlayerTimeMarkersModel PlayerTimeMarkersModel { get; set; } = new PlayerTimeMarkersModel();
        public bool IsMessageVisible { get; set; }
        public string MessageCodename { get; set; }
        public bool IsNextAssetPopupVisible { get; set; }
        public NextAssetModel NextAssetData { get; set; }
    }
}
