/*
 * Root model for a group of banner tiles, holding the IBannerTileModel items, a visibility flag
 * and header text. Its setters skip values equal to the stored ones and otherwise store the value
 * and call OnPropertyChanged with the property name.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// Banner tiles root model class
    /// </summary>
    public class BannersRootTileModel : BaseTileModel
    {
        private ThreadSafeObservableCollection<IBannerTileModel> _items;
        private bool _areBannersVisible;
        /// <summary>
        /// Starts as an empty string rather than null, so a later assignment of null counts as a
        /// change and notifies.
        /// </summary>
        private string _headerText = string.Empty;

        public BannersRootTileModel()
        {
            // Assigned through the property, so Items is never null after construction. Since the
            // field starts null, this first assignment passes the equality check and calls
            // OnPropertyChanged.
            Items = new ThreadSafeObservableCollection<IBannerTileModel>();
        }

        #region Public properties

        public ThreadSafeObservableCollection<IBannerTileModel> Items
        {
            get => _items;

            set
            {
                // Replacing the collection notifies, but changes inside the current collection do
                // not reach this setter.
                if (Equals(Items, value))
                {
                    return;
                }

                _items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

        public bool AreBannersVisible
        {
            get => _areBannersVisible;
            set
            {
                if (_areBannersVisible == value)
                {
                    return;
                }

                _areBannersVisible = value;
                OnPropertyChanged(nameof(AreBannersVisible));
            }
        }

        public string HeaderText
        {
            get => _headerText;
            set
            {
                if (string.Equals(_headerText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _headerText = value;
                OnPropertyChanged(nameof(HeaderText));
            }
        }

        #endregion
    };
}
