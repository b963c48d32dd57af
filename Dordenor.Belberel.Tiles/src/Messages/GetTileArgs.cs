using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Unlike GetTileByCodenameArgs, no tile types are passed here. The Id alone names the tile.
    /// </summary>
    public class GetTileByIdArgs
    {
        /// <summary>
        /// Код платформы
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Id Elastic
        /// </summary>
        public string Id { get; set; }
    }

    /// <summary>
    /// The Codename is looked up only within the tile types listed in Types.
    /// </summary>
    public class GetTileByCodenameArgs
    {
        /// <summary>
        /// Код платформы
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Кодненейм плитки
        /// </summary>
        public string Codename { get; set; }

        /// <summary>
        /// Типы плиток. Обычно их по одному, но может быть и несколько тоже
        /// </summary>
        public List<string> Types { get; set; }
    }
}
