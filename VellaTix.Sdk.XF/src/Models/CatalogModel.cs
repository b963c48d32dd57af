using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The catalogue page: the VOD and local VOD rows and whether each has anything to show.
    /// </summary>
    public class CatalogModel : BaseModel
    {
        public ThreadSafeObservableCollection<AssetLiveData> Vods { get; set; }

        public bool HasAnyMovies { get; set; }

        public ThreadSafeObservableCollection<AssetLiveData> LocalVods { get; set; }

        public bool HasAnyLocalVods { get; set; }
    }
}
