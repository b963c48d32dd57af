using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// A recommendations (top list) page: its title and tiles.
    /// </summary>
    public class RecommendedModel : BaseModel
    {
        public string Title { get; set; }

        public ThreadSafeObservableCollection<IBaseTileModel> Tiles { get; set; }
    }
}
