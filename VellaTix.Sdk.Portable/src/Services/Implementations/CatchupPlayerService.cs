/*
 * Plays a catch-up asset. PlayAssetAsync stores the id and codename, then PlayAsync registers the
 * id with the player initializer as Archive video before starting playback from the codename. This
 * order makes sure the asset details are set before playback begins.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class CatchupPlayerService : IAssetPlayerService
    {
        private string currentAssetId;
        private readonly IPlayerInitializer playerInitializer;
        private string currentAssetCodename;

        public CatchupPlayerService(IPlayerInitializer playerInitializer)
        {
            this.playerInitializer = playerInitializer;
        }

        public async Task PlayAssetAsync(string id, string codename, VideoType? videoType = null)
        {
            this.currentAssetId = id;
            this.currentAssetCodename = codename;

            await this.PlayAsync();
        }

        private async Task PlayAsync()
        {
            this.playerInitializer.SetAssetDetails(this.currentAssetId, VideoType.Archive);
            await this.playerInitializer.PlayFromCodenameAsync(this.currentAssetCodename);
        }
    }
}
