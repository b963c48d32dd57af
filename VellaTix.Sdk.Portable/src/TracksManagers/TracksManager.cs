using System.Collections.ObjectModel;
using System.Linq;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.TracksManagers
{
    /// <summary>
    /// The tracks of one kind (audio or subtitles) the viewer can pick, and which one is selected.
    /// </summary>
    public abstract class TracksManager
    {
        protected readonly IPlayerLogic playerLogic;
        protected readonly IStringsService stringsService;

        /// <summary>
        /// The player's index of the selected track (LanguageTrackModel.Index).
        /// </summary>
        protected int selectedTrackIndex;

        protected TracksManager(IPlayerLogic playerLogic, IStringsService stringsService)
        {
            this.playerLogic = playerLogic;
            this.stringsService = stringsService;
        }

        public ObservableCollection<TrackModel> Tracks { get; } = new ObservableCollection<TrackModel>();

        /// <summary>
        /// Marks the track as the only selected one and remembers its index.
        /// </summary>
        protected virtual void SelectTrack(TrackModel trackModel)
        {
            if (trackModel == null)
            {
                return;
            }

            foreach (var track in Tracks)
            {
                track.IsSelected = ReferenceEquals(track, trackModel);
            }

            selectedTrackIndex = (trackModel as LanguageTrackModel)?.Index ?? Tracks.IndexOf(trackModel);
        }
    }
}
