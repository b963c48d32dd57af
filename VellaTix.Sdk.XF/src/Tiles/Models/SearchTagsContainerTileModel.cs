/*
 * Holds the state of a search-results container tile for tags: a collection of BaseModel items, a
 * single-collection-view flag, a full-span flag, and identifying strings with an origin entity id.
 * Each setter returns early on an unchanged value and otherwise stores it and calls
 * RaisePropertyChanged with the property's name. No property is derived from another.
 */
using System;
using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class SearchTagsContainerTileModel : BaseModel, IIGVFullSpanItem, ICollectionTypeOnSearch, IBaseTileLiveData
    {
        /// <summary>
        /// Defaults to true, so a tile is full-span unless a caller clears it.
        /// </summary>
        private bool renderItemOnFullSpan = true;
        /// <summary>
        /// Unlike the channel container, this starts null, so readers must handle a missing
        /// collection until Tags is assigned.
        /// </summary>
        private ObservableCollection<BaseModel> tags;
        private bool isSingleCollectionView;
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

        /// <summary>
        /// Items are typed as BaseModel, so the collection can mix any models derived from it.
        /// </summary>
        public ObservableCollection<BaseModel> Tags
        {
            get => tags;
            set
            {
                // Reference check, since ObservableCollection does not override Equals: only
                // assigning a different instance raises the notification, while item changes are
                // reported by the collection itself.
                if (Equals(tags, value))
                {
                    return;
                }
                tags = value;
                RaisePropertyChanged(nameof(Tags));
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

        public string Id
        {
            get => id;
            set
            {
                // Ordinal comparison, so a difference only in letter case still counts as a
                // change; Type, Codename and Fingerprint use the same rule.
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
