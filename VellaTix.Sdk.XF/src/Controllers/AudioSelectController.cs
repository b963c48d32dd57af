/*
 * Lists the audio tracks of the current player and selects one; each choice goes to the track
 * manager that the player manager resolves at the moment of selection.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The audio tracks of the stream playing.
    /// </summary>
    public class AudioSelectController : TrackSelectController
    {
        private readonly IPlayerManagerServiceXf playerManagerService;

        public AudioSelectController(INavigationService navigationService, IPlayerManagerServiceXf playerManagerService) : base(navigationService)
        {
            this.playerManagerService = playerManagerService;
            // The options are filled only when PlayerScopeIsLife holds at construction time;
            // otherwise the list is left as the base class set it.
            if (playerManagerService.PlayerScopeIsLife)
            {
                SetOptions(playerManagerService.Resolve<Portable.TracksManagers.IAudioManager>().Tracks);
            }
        }

        /// <summary>
        /// Because of the null-conditional, a tap does nothing when no IPlayerTrackManager
        /// resolves.
        /// </summary>
        protected override void Select(TrackModel track) => playerManagerService.Resolve<IPlayerTrackManager>()?.SelectAudio(track);
    }
}
