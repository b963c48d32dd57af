using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belberel.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Services.Implementations;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// Builds and maintains live channel tiles; returned lists include channels the user has no
    /// rights to watch.
    /// </summary>
    public interface INowOnTvTilesService
    {
        /// <summary>
        /// Возвращает список плиток каналов, 
        /// учитывая мобильный лейаут программного пакета
        /// и возможность показа избранных каналов.
        /// Не отсеивает каналы без прав просмотра.
        /// </summary>
        /// <param name="mobileLayoutKind">Какой мобильный лейаут используется.</param>
        /// <param name="forceReload">Загружать ли по-новому данные по каналам через API</param>
        /// <returns>Список плиток всех каналов.</returns>
        Task<List<NowOnTvTileModel>> GetNowOnTvTilesAsync(
            string mobileLayoutKind, bool forceReload);

        /// <summary>
        /// Обновляет информацию о передачах для каждой плитки.
        /// </summary>
        /// <returns>Список моделей плиток каналов с актуальной информацией о передачах.</returns>
        /// <param name="channelList">Список плиток каналов.</param>
        Task<IEnumerable<IBaseChannelData>> UpdateProgressAsync(
            IEnumerable<NowOnTvTileModel> channelList);

        /// <summary>
        /// Устанавливает доступность для всех каналов
        /// </summary>
        /// <param name="channelList">Список плиток каналов</param>
        void ClearChannelStatus(IEnumerable<NowOnTvTileModel> channelList);

        /// <summary>
        /// Группирует коллекцию плиток по избранному.
        /// </summary>
        /// <param name="tiles">Коллекция плиток.</param>
        /// <returns>Lookup по принадлежности плитки к избранному.</returns>
        ILookup<NowOnTvTileType, NowOnTvTileModel> GroupTilesByFavorite(
            IEnumerable<NowOnTvTileModel> tiles);
    }
}
