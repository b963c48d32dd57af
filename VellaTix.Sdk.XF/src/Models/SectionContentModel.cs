using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Tiles;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// A section's "see all" page: its title, the assets loaded so far and how the grid lays them
    /// out (posters, mix or photos by the section template).
    /// </summary>
    public class SectionContentModel : BaseModel
    {
        public string Title { get; set; }

        public ObservableCollection<AssetLiveData> Items { get; set; }

        public int ItemsPerRow { get; set; }

        public SingleItemTemplateSelector TemplateSelector { get; set; }
    }
}
