using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The audio tracks of the title being cast; a choice is sent to the cast device.
    /// </summary>
    public class AudioSelectChromecastController : TrackSelectController
    {
        private readonly IChromecastService chromecastService;

        public AudioSelectChromecastController(INavigationService navigationService, IChromecastService chromecastService) : base(navigationService)
        {
            this.chromecastService = chromecastService;
            SetOptions(chromecastService.Model?.AudioTracks);
        }

        protected override void Select(TrackModel track)
        {
            MarkSelected(track);
            chromecastService.SetAudioTrackAsync(Model.OptionsList.IndexOf(track));
        }
    }
}
