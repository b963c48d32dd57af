using System;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Adds the licence end time to the base tile fields. Its JSON key is not shortened.
    /// </summary>
    public class PurchasedTileResult : BaseTileResult
    {
        /// <summary>
        /// Дата истечения срока действия лицензии на просмотр, UTC
        /// </summary>
        public DateTimeOffset? AvailableTo { get; set; }
    }
}
