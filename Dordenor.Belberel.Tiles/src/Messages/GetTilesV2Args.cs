/*
 * Asks for several tiles at once for one platform and user token, each tile described by a
 * BaseTileArgs.
 */
using Dordenor.Video.Contracts;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class GetTilesV2Args : IPlatformArgs, IUserArgs
    {
        /// <summary>
        /// Токен пользователя
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Код платформы
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// One entry per tile to fetch.
        /// </summary>
        public List<BaseTileArgs> RequestedTiles { get; set; }
    }
}
