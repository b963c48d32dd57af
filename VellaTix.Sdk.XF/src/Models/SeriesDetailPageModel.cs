/*
 * Holds the bindable state of a series detail page: the series response, filter selection, episode
 * groups, the current group's episodes and title, the episode to play and two display flags. Every
 * setter returns early when the new value equals the stored one and otherwise stores it and calls
 * OnPropertyChanged, so bound views refresh only on an actual change. The constructor creates an
 * empty episode collection, while every other property starts at its default until assigned.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models.Filters;
using Dordenor.Belberel.Tiles.Messages;

namespace VellaTix.Sdk.XF.Models
{
    public class SeriesDetailPageModel : BaseModel
    {
        private GetSeriesDetailsResponse _seriesDetails;
        private FilterSelectModel _filterSelectModel;
        private ThreadSafeObservableCollection<TalladexUserTileEpisodeModel> _selectedGroupEpisodes;
        private List<EpisodeGroup> _episodeGroups;
        private string _episodeToPlayId;
        private bool _isSeasonFilterVisible;
        private string _selectedGroupTitle;
        private bool _isFreeAccess;

        public GetSeriesDetailsResponse SeriesDetails
        {
            get => _seriesDetails;
            set
            {
                // Static object.Equals treats two nulls as equal and otherwise uses the type's own
                // Equals, so a fresh response object that compares equal raises no notification.
                if (Equals(_seriesDetails, value))
                    return;

                _seriesDetails = value;
                OnPropertyChanged();
            }
        }

        public FilterSelectModel FilterSelectModel
        {
            get => _filterSelectModel;
            set
            {
                if (Equals(_filterSelectModel, value))
                    return;

                _filterSelectModel = value;
                OnPropertyChanged();
            }
        }

        public ThreadSafeObservableCollection<TalladexUserTileEpisodeModel> SelectedGroupEpisodes
        {
            get => _selectedGroupEpisodes;
            set
            {
                // Reads through the getter rather than the field, which yields the same stored
                // value.
                if (Equals(SelectedGroupEpisodes, value))
                    return;

                _selectedGroupEpisodes = value;
                OnPropertyChanged();
            }
        }

        public List<EpisodeGroup> EpisodeGroups
        {
            get => _episodeGroups;
            set
            {
                // List<T> compares by reference, so assigning a new list with identical items
                // still notifies, while re-assigning the same list after editing it in place does
                // not.
                if (Equals(EpisodeGroups, value))
                    return;

                _episodeGroups = value;
                OnPropertyChanged();
            }
        }

        public string EpisodeToPlayId
        {
            get => _episodeToPlayId;
            set
            {
                // String == compares contents, and a null-to-null assignment is skipped.
                if (_episodeToPlayId == value)
                    return;

                _episodeToPlayId = value;
                OnPropertyChanged();
            }
        }

        public bool IsSeasonFilterVisible
        {
            get => _isSeasonFilterVisible;
            set
            {
                if (_isSeasonFilterVisible == value)
                    return;

                _isSeasonFilterVisible = value;
                OnPropertyChanged();
            }
        }

        public string SelectedGroupTitle
        {
            get => _selectedGroupTitle;
            set
            {
                if (_selectedGroupTitle == value)
                    return;

                _selectedGroupTitle = value;
                OnPropertyChanged();
            }
        }

        public bool IsFreeAccess
        {
            get => _isFreeAccess;
            set
            {
                if (_isFreeAccess == value)
                    return;

                _isFreeAccess = value;
                OnPropertyChanged();
            }
        }

        public SeriesDetailPageModel()
        {
            // Gives bindings a non-null collection to observe before any group is chosen; the
            // setter can still replace it with null.
            _selectedGroupEpisodes = new ThreadSafeObservableCollection<TalladexUserTileEpisodeModel>();
        }
    }
}
