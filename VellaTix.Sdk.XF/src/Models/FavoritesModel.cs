using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Tiles;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The favourites page: the favourite assets and how the grid lays them out.
    /// </summary>
    public class FavoritesModel : BaseModel
    {
        public ObservableCollection<AssetLiveData> Items { get; set; }

        public int ItemsPerRow { get; set; }

        public SingleItemTemplateSelector TemplateSelector { get; set; }
    }
}
