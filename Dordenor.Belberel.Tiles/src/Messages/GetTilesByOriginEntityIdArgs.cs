using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Ids are integers, the same type as OriginEntityId on tiles.
    /// </summary>
    public class GetTilesByOriginEntityIdArgs
    {
        /// <summary>
        /// Список идентификатор плиток 
        /// </summary>
        public List<int> Ids { get; set; }
        /// <summary>
        /// Типы плиток 
        /// </summary>
        public List<string> Types { get; set; }
    }
}
