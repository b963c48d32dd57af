#nullable enable
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using System.Windows.Input;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// The asset page's "like it" button: adds the asset to the Starred playlist or takes it out,
    /// and sets the asset's flag once the server has accepted the change (the button's label
    /// follows the flag).
    /// </summary>
    public class ToggleStarredCommand : AsyncCommand<AssetLiveData>, ICommand
    {
        private readonly ILiveDataDb liveDataDb;
        private readonly IPlaylistDtoRepository playlistDtoRepository;

        public ToggleStarredCommand(ILiveDataDb liveDataDb, IPlaylistDtoRepository playlistDtoRepository)
        {
            this.liveDataDb = liveDataDb;
            this.playlistDtoRepository = playlistDtoRepository;
        }

        public override async Task ExecuteAsync(AssetLiveData assetModel)
        {
            var starred = !assetModel.IsStarred;
            var done = starred
                ? await playlistDtoRepository.AddMediaContentAsync(new EntityIdentifier(assetModel), PlaylistType.Starred)
                : await playlistDtoRepository.RemoveMediaContentAsync(new EntityIdentifier(assetModel), PlaylistType.Starred);
            if (done)
            {
                liveDataDb.Write(() => assetModel.IsStarred = starred);
            }
        }
    }
}
