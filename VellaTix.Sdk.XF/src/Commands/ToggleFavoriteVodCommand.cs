using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// The favourite toggle of a VOD's asset page (bound by name from the toggle control): the
    /// same toggle as ToggleFavoriteCommand, under the name the VOD pages use.
    /// </summary>
    public class ToggleFavoriteVodCommand : ToggleFavoriteCommand
    {
        public ToggleFavoriteVodCommand(IStringsService stringsService, IToastService toastService, ILiveDataDb liveDataDb, IPlaylistDtoRepository playlistDtoRepository)
            : base(stringsService, toastService, liveDataDb, playlistDtoRepository)
        {
        }
    }
}
