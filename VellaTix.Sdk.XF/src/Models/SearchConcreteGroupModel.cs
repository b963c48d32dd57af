using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// All results of one search group (e.g. programmes or VODs) with the group's header.
    /// </summary>
    public class SearchConcreteGroupModel : BaseModel
    {
        public string Title { get; set; }

        public ThreadSafeObservableCollection<AssetLiveData> Tiles { get; set; }
    }
}
