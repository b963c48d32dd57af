/*
 * One selectable member option with its position, its selection state and its display name; each
 * property raises OnPropertyChanged only when its value actually changes.
 */
using Dordenor.Sdk.Abstractions.Models;

namespace Alrito.Play.XF.Models
{
    public class IsMemberChangeItem : BaseModel
    {
        private int index;
        private bool isSelected;
        private string name;

        public int Index
        {
            get => index;
            set
            {
                if (index == value) return;
                index = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Selection is stored per item; nothing here deselects other items when this one becomes
        /// selected.
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value) return;
                isSelected = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value, System.StringComparison.Ordinal)) return;
                name = value;
                OnPropertyChanged();
            }
        }
    }
}
