using Realms;
using Realms.Weaving;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>Tile item model</summary>
    [Preserve(AllMembers = true)]
    public class SearchTagTileModel : EmbeddedObject
    {
        /// <summary>Tag</summary>
        [DoNotNotify] public string Tag { get; set; }
        /// <summary>Query</summary>
        [DoNotNotify] public string Query { get; set; }
    }
}
