using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Plays a programme on air: the player shows the programme and plays its channel's stream.
    /// </summary>
    public class LivePlayerService : IAssetPlayerService
    {
        private readonly IPlayerInitializer playerInitializer;

        public LivePlayerService(IPlayerInitializer playerInitializer)
        {
            this.playerInitializer = playerInitializer;
        }

        public async Task PlayAssetAsync(string id, string codename, VideoType? videoType = null)
        {
            playerInitializer.SetAssetDetails(id, VideoType.Live);
            await playerInitializer.PlayFromCodenameAsync(codename);
        }
    }
}
