using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The continue-watching page: the assets the user started.
    /// </summary>
    public class ContinueWatchingModel : BaseModel
    {
        public ThreadSafeObservableCollection<AssetLiveData> Tiles { get; set; }
    }
}
