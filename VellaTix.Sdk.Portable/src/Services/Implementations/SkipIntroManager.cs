/*
 * Keeps the current asset's time markers and a visibility flag for the skip-intro offer.
 * PrepareToStartAsset resets both, LoadAsset stores the markers, and UpdateSkipIntroSettings
 * derives the flag from them. SetSkipIntroVisibility lets callers set the flag directly.
 */
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The "skip intro" offer: shown while the asset's time markers say the intro plays.
    /// </summary>
    public class SkipIntroManager : ISkipIntroManager
    {
        private IMediaFileTimeMarkerTile markers;

        public PlayerModel Model { get; set; }

        public bool IsSkipIntroVisible { get; private set; }

        public void PrepareToStartAsset()
        {
            markers = null;
            IsSkipIntroVisible = false;
        }

        /// <summary>
        /// The offer is visible whenever any marker exists. No loaded markers, or an empty list,
        /// gives false.
        /// </summary>
        public void UpdateSkipIntroSettings() => SetSkipIntroVisibility(markers?.MediaFileTimeMarkers?.Any() == true);

        public void SetSkipIntroVisibility(bool isVisible) => IsSkipIntroVisible = isVisible;

        public void LoadAsset(IMediaFileTimeMarkerTile mediaFileTimeMarkerTile) => markers = mediaFileTimeMarkerTile;
    }
}
