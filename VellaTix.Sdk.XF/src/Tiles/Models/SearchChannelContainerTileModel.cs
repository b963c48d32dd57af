/*
 * Holds the state of a search-results container tile: a header text, a collection of AssetLiveData
 * channels, flags for whether any channels exist and whether the view is a single collection, a
 * full-span flag, and identifying strings with an origin entity id. Each setter skips unchanged
 * values and otherwise stores the value and calls RaisePropertyChanged with the property's name.
 * No property is computed from another, so HasAnyChannels and the channel list stay consistent
 * only if whoever sets them keeps them so.
 */
using System;
using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class SearchChannelContainerTileModel : BaseModel, IIGVFullSpanItem, ICollectionTypeOnSearch, IBaseTileLiveData
    {
        /// <summary>
        /// Starts true, so a new tile is marked full-span until a caller sets it false.
        /// </summary>
        private bool renderItemOnFullSpan = true;
        private bool isSingleCollectionView;
        /// <summary>
        /// Set independently of Channels; nothing here updates it when channels are added, removed
        /// or the list is replaced.
        /// </summary>
        private bool hasAnyChannels;
        private string searchChannelsHeaderText;
        /// <summary>
        /// Starts as an empty collection, so readers get an empty list rather than null until a
        /// list is assigned; assigning null later is not prevented.
        /// </summary>
        private ObservableCollection<AssetLiveData> channels = new ObservableCollection<AssetLiveData>();
        private string id;
        private string type;
        private string codename;
        private int originEntityId;
        private string fingerprint;

        public bool RenderItemOnFullSpan
        {
            get => renderItemOnFullSpan;
            set
            {
                if (renderItemOnFullSpan == value)
                {
                    return;
                }
                renderItemOnFullSpan = value;
                RaisePropertyChanged(nameof(RenderItemOnFullSpan));
            }
        }

        public bool IsSingleCollectionView
        {
            get => isSingleCollectionView;
            set
            {
                if (isSingleCollectionView == value)
                {
                    return;
                }
                isSingleCollectionView = value;
                RaisePropertyChanged(nameof(IsSingleCollectionView));
            }
        }

        public bool HasAnyChannels
        {
            get => hasAnyChannels;
            set
            {
                if (hasAnyChannels == value)
                {
                    return;
                }
                hasAnyChannels = value;
                RaisePropertyChanged(nameof(HasAnyChannels));
            }
        }

        public string SearchChannelsHeaderText
        {
            get => searchChannelsHeaderText;
            set
            {
                if (string.Equals(searchChannelsHeaderText, value, StringComparison.Ordinal))
                {
                    return;
                }
                searchChannelsHeaderText = value;
                RaisePropertyChanged(nameof(SearchChannelsHeaderText));
            }
        }

        /// <summary>
        /// Only replacing the whole collection reaches this setter; adding or removing items
        /// changes the existing instance and is reported through the collection's own change
        /// events.
        /// </summary>
        public ObservableCollection<AssetLiveData> Channels
        {
            get => channels;
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check: a
                // different instance holding the same items still counts as a change.
                if (Equals(channels, value))
                {
                    return;
                }
                channels = value;
                RaisePropertyChanged(nameof(Channels));
            }
        }

        public string Id
        {
            get => id;
            set
            {
                if (string.Equals(id, value, StringComparison.Ordinal))
                {
                    return;
                }
                id = value;
                RaisePropertyChanged(nameof(Id));
            }
        }

        public string Type
        {
            get => type;
            set
            {
                if (string.Equals(type, value, StringComparison.Ordinal))
                {
                    return;
                }
                type = value;
                RaisePropertyChanged(nameof(Type));
            }
        }

        public string Codename
        {
            get => codename;
            set
            {
                if (string.Equals(codename, value, StringComparison.Ordinal))
                {
                    return;
                }
                codename = value;
                RaisePropertyChanged(nameof(Codename));
            }
        }

        public int OriginEntityId
        {
            get => originEntityId;
            set
            {
                if (originEntityId == value)
                {
                    return;
                }
                originEntityId = value;
                RaisePropertyChanged(nameof(OriginEntityId));
            }
        }

        public string Fingerprint
        {
            get => fingerprint;
            set
            {
                if (string.Equals(fingerprint, value, StringComparison.Ordinal))
                {
                    return;
                }
                fingerprint = value;
                RaisePropertyChanged(nameof(Fingerprint));
            }
        }
    }
}
