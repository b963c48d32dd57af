using VellaTix.Sdk.Abstractions.Controllers;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

using System.Threading.Tasks;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class VodPlayerService : IAssetPlayerService
    {
        #region Fields

        private readonly IPlayerService playerService;
        private readonly IPlayerController playerController;

        #endregion

        #region Ctors

        public VodPlayerService(
            IPlayerService playerService,
            IPinDialogService pinDialogService,
            IPlayerController playerController
            )
        {
            this.playerService = playerService;
            this.playerController = playerController;
        }

        #endregion

        #region IAssetPlayerService

        public async Task PlayAssetAsync(IPlayAssetModel playAssetModel)
        {
            currentAssetTile = playAssetModel;
            playerService.CreatePlayerContainer();
            await PlayAsync();
        }
        private IPlayAssetModel currentAssetTile;

        private async Task PlayAsync()
        {
            playerService.SetAssetDetails(this.currentAssetTile, VideoType.VOD);
            await playerService.PlayFromCodenameAsync(this.currentAssetTile.Codename);
        }

        #endregion
    }
}
