/*
 * Describes a tile kind. It pairs a type string and a mobile kind with API and data model types.
 */
using System;

namespace Dordenor.Modules.Mobile.Tiles
{
    public class TileDescription
    {
        #region Properties
            public bool IsDetailed { get; set; }

            public string Type { get; set; }

            public Type ApiModelType { get; set; }

            public Type DataModelType { get; set; }

            public string MobileKind { get; set; }
        #endregion
    }
}
