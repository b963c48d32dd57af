/*
 * Holds the bindable state of a carousel tile: its child tiles, header text, identifiers, a
 * navigation command with its parameter, and flags that drive layout. Every setter compares the
 * new value with the stored one and raises a change notification only when they differ, so
 * repeated assignments do not re-notify bindings. Two read-only properties are derived: indicator
 * visibility from the child count and device idiom, and background visibility from the layout kind
 * inherited from the base model.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Contracts.Messages;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class CarouselContainerTileModel : BaseTileModel, IIGVFullSpanItem
    {
        private int? itemsLimit;
        private ThreadSafeObservableCollection<IBaseTileModel> items = new ThreadSafeObservableCollection<IBaseTileModel>();
        private bool renderItemOnFullSpan = true;
        private string headerText = string.Empty;
        /// <summary>
        /// Set independently by callers; nothing here derives it from Items.
        /// </summary>
        private bool hasAnyItems;
        private bool isSubheaderArrowVisible;
        private string carouselId;
        private SectionType sectionType;
        private object navigationParameter;
        private ICommand navigationCommand;

        public int? ItemsLimit
        {
            get => itemsLimit;
            set
            {
                // Lifted nullable comparison treats null as equal to null, so clearing an
                // already-cleared limit returns early without notifying.
                if (ItemsLimit == value) return;
                itemsLimit = value;
                RaisePropertyChanged(nameof(ItemsLimit));
            }
        }

        public bool RenderItemOnFullSpan
        {
            get => renderItemOnFullSpan;
            set
            {
                if (renderItemOnFullSpan == value) return;
                renderItemOnFullSpan = value;
                RaisePropertyChanged(nameof(RenderItemOnFullSpan));
            }
        }

        public bool HasAnyItems
        {
            get => hasAnyItems;
            set
            {
                if (hasAnyItems == value) return;
                hasAnyItems = value;
                RaisePropertyChanged(nameof(HasAnyItems));
            }
        }

        public bool IsSubheaderArrowVisible
        {
            get => isSubheaderArrowVisible;
            set
            {
                if (isSubheaderArrowVisible == value) return;
                isSubheaderArrowVisible = value;
                RaisePropertyChanged(nameof(IsSubheaderArrowVisible));
            }
        }

        public ThreadSafeObservableCollection<IBaseTileModel> Items
        {
            get => items;
            set
            {
                // Reassigning the same collection instance returns early.
                if (Equals(Items, value)) return;
                items = value;
                // IsIndicatorVisible depends on the collection's count, so it is notified here
                // when the whole collection is replaced.
                RaisePropertyChanged(nameof(IsIndicatorVisible));
                RaisePropertyChanged(nameof(Items));
            }
        }

        public string HeaderText
        {
            get => headerText;
            set
            {
                // Ordinal comparison, so a change in letter case alone counts as a new value, and
                // null and empty string are treated as different.
                if (string.Equals(headerText, value, StringComparison.Ordinal)) return;
                headerText = value;
                RaisePropertyChanged(nameof(HeaderText));
            }
        }

        public string CarouselId
        {
            get => carouselId;
            set
            {
                if (string.Equals(carouselId, value, StringComparison.Ordinal)) return;
                carouselId = value;
                RaisePropertyChanged(nameof(CarouselId));
            }
        }

        public SectionType SectionType
        {
            get => sectionType;
            set
            {
                if (sectionType == value) return;
                sectionType = value;
                RaisePropertyChanged(nameof(SectionType));
            }
        }

        public object NavigationParameter
        {
            get => navigationParameter;
            set
            {
                // Static object.Equals handles null on either side and defers to the value's own
                // Equals override, so an equal but distinct object raises no notification.
                if (Equals(navigationParameter, value)) return;
                navigationParameter = value;
                RaisePropertyChanged(nameof(NavigationParameter));
            }
        }

        public ICommand NavigationCommand
        {
            get => navigationCommand;
            set
            {
                if (Equals(navigationCommand, value)) return;
                navigationCommand = value;
                RaisePropertyChanged(nameof(NavigationCommand));
            }
        }

        /// <summary>
        /// Ordinal comparison against one layout kind; any other value, including null, makes the
        /// background visible.
        /// </summary>
        public bool IsBackgroundVisible => MobileLayoutKind != "banner-list-large-container";
        /// <summary>
        /// The threshold depends on the idiom: more than 1 item on a tablet, more than 2 elsewhere.
        /// For example, two items show the indicator on a tablet but not on a phone, and a null
        /// collection counts as zero.
        /// </summary>
        public bool IsIndicatorVisible => (Items?.Count ?? 0) > (Device.Idiom == TargetIdiom.Tablet ? 1 : 2);
    }
}
