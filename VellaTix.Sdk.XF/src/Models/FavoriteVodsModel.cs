using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// A list of the user's favourite VODs with its title.
    /// </summary>
    public class FavoriteVodsModel : BaseModel
    {
        public string Title { get; set; }

        public ThreadSafeObservableCollection<TalladexListTileModel> Vods { get; set; }
    }
}
