using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Chapter marks of the item played and the one selected.
    /// </summary>
    public class PlayerTimeMarkersModel : BaseModel
    {
        public IList<TileTimeMarker> TimeMarkers { get; set; }
        public TileTimeMarker SelectedTimeMarker { get; set; }
        public bool IsPreviousTimeMarkerEnabled { get; set; }
        public bool IsNextTimeMarkerEnabled { get; set; }
    }
}
