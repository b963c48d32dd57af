/*
 * Holds the bindable state of one advanced filter: its name, years, options, filter type,
 * codenames and expansion flags. Each settable property writes its backing field and raises
 * OnPropertyChanged only when the new value differs, so bound views refresh only on real changes.
 */
namespace VellaTix.Sdk.Portable.Models.Filters
{
    using System;
    using System.Collections.Generic;
    using Abstractions.Models;
    using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;

    public class AdvancedFilterModel : BaseModel, IAdvancedFilterModel
    {
        /// <summary>
        /// Get-only with no initializer, and the class declares no constructor, so it keeps its
        /// default of false.
        /// </summary>
        public bool Disabled { get; }

        bool hasMoreOptions;
        public bool HasMoreOptions
        {
            get => hasMoreOptions;
            set
            {
                // Every setter below follows this pattern: an equal value returns early, so no
                // change notification fires.
                if (hasMoreOptions == value)
                {
                    return;
                }

                hasMoreOptions = value;
                OnPropertyChanged(nameof(HasMoreOptions));
            }
        }

        string name;
        public string Name
        {
            get => name;
            set
            {
                // The ordinal comparison is case-sensitive and culture-insensitive, so changing
                // "Drama" to "drama" counts as a change and notifies.
                if (string.Equals(name, value, StringComparison.Ordinal))
                {
                    return;
                }

                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        IEnumerable<int> years;
        public IEnumerable<int> Years
        {
            get => years;
            set
            {
                // Static Equals(object, object) is a reference check for collections that don't
                // override Equals, such as arrays or List<int>. Assigning a new sequence with the
                // same contents still notifies, while mutating the current instance does not.
                if (Equals(Years, value))
                {
                    return;
                }

                years = value;
                OnPropertyChanged(nameof(Years));
            }
        }

        List<IFilterOptionModel> filterOptions;
        public List<IFilterOptionModel> FilterOptions
        {
            get => filterOptions;
            set
            {
                // Same check as Years: adding or removing options in the existing list raises
                // nothing, so a replacement list must be assigned for bound views to update.
                if (Equals(FilterOptions, value))
                {
                    return;
                }

                filterOptions = value;
                OnPropertyChanged(nameof(FilterOptions));
            }
        }

        Dordenor.Belberel.Tiles.Messages.AdvancedFilters.FilterType filterType;
        public Dordenor.Belberel.Tiles.Messages.AdvancedFilters.FilterType FilterType
        {
            get => filterType;
            set
            {
                if (filterType == value)
                {
                    return;
                }

                filterType = value;
                OnPropertyChanged(nameof(FilterType));
            }
        }

        string roleCodename;
        public string RoleCodename
        {
            get => roleCodename;
            set
            {
                if (string.Equals(roleCodename, value, StringComparison.Ordinal))
                {
                    return;
                }

                roleCodename = value;
                OnPropertyChanged(nameof(RoleCodename));
            }
        }

        string typeCodename;
        public string TypeCodename
        {
            get => typeCodename;
            set
            {
                if (string.Equals(typeCodename, value, StringComparison.Ordinal))
                {
                    return;
                }

                typeCodename = value;
                OnPropertyChanged(nameof(TypeCodename));
            }
        }

        bool afterExpanding;
        public bool AfterExpanding
        {
            get => afterExpanding;
            set
            {
                if (afterExpanding == value)
                {
                    return;
                }

                afterExpanding = value;
                OnPropertyChanged(nameof(AfterExpanding));
            }
        }
    }
}
