/*
 * Holds bindable tile state for a purchasable product. Each setter stores its value and raises
 * property-change notifications only when the value actually differs, so bound views refresh
 * without redundant events. PriceDescription is computed from Name and Price, so both of those
 * setters also announce it.
 */
using System;
using Dordenor.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class BuyProductTileModel : BaseTileModel
    {
        private string _name;
        private string _description;
        private string _productCodename;
        private string _price;
        private bool _isSelected;
        private bool _isBought;
        private BuyProductModel _buyProductModel;

        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal comparison means a change in letter case alone, such as "basic" to
                // "Basic", counts as a change and notifies; null equals null, so setting null
                // twice raises nothing.
                if (string.Equals(_name, value, StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;
                // PriceDescription has no backing field, so it must be announced here or bound
                // labels keep showing the old combined text.
                OnPropertyChanged(nameof(PriceDescription));
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                {
                    return;
                }

                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public string ProductCodename
        {
            get { return _productCodename; }
            set
            {
                if (string.Equals(_productCodename, value, StringComparison.Ordinal))
                {
                    return;
                }

                _productCodename = value;
                OnPropertyChanged(nameof(ProductCodename));
            }
        }

        public string Price
        {
            get { return _price; }
            set
            {
                if (string.Equals(_price, value, StringComparison.Ordinal))
                {
                    return;
                }

                _price = value;
                OnPropertyChanged(nameof(PriceDescription));
                OnPropertyChanged(nameof(Price));
            }
        }

        /// <summary>
        /// Recomputed on every get. For example, Name "Premium" and Price "9.99" give "Premium -
        /// 9.99", and a null part becomes empty text, so a null Name gives " - 9.99".
        /// </summary>
        public string PriceDescription
        {
            get
            {
                return $"{Name} - {Price}";
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Plain value comparison; assigning the current value is a no-op and raises no
                // notification.
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public bool IsBought
        {
            get { return _isBought; }
            set
            {
                if (_isBought == value)
                {
                    return;
                }

                _isBought = value;
                OnPropertyChanged(nameof(IsBought));
            }
        }

        public BuyProductModel BuyProductModel
        {
            get { return _buyProductModel; }
            set
            {
                // object.Equals uses the model's own Equals override if it has one and reference
                // identity otherwise; two nulls compare equal.
                if (object.Equals(_buyProductModel, value))
                {
                    return;
                }

                _buyProductModel = value;
                OnPropertyChanged(nameof(BuyProductModel));
            }
        }
    }
}
