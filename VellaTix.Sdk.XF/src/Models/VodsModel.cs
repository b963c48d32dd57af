using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Portable.Models.Filters;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// A VOD catalogue page: its parameters, the stored tiles (live data), the sort and category
    /// filters with their commands, and the layout's items per row.
    /// </summary>
    public class VodsModel : BaseModel
    {
        public VodsPageParameters Parameters { get; set; }

        public VodsPageLiveData LiveData { get; set; }

        public int MaxItemsPerRow { get; set; }

        public SortSelectModel SortModel { get; set; }

        public FilterSelectModel CategoryFilterModel { get; set; }

        public FilterSelectModel SubcategoryFilterModel { get; set; }

        public bool IsSortButtonVisible { get; set; } = true;

        public bool IsCategoryFilterVisible { get; set; }

        public bool IsSubcategoryFilterVisible { get; set; }

        public ICommand ShowSortFilterCommand { get; set; }

        public ICommand ShowCategoryFilterCommand { get; set; }

        public ICommand ShowSubcategoryFilterCommand { get; set; }
    }
}
