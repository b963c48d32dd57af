using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The subtitles of the title being cast ("off" first); a choice is sent to the cast device.
    /// </summary>
    public class SubtitleSelectChromecastController : TrackSelectController
    {
        private readonly IChromecastService chromecastService;

        public SubtitleSelectChromecastController(INavigationService navigationService, IChromecastService chromecastService) : base(navigationService)
        {
            this.chromecastService = chromecastService;
            SetOptions(chromecastService.Model?.SubtitlesTracks);
        }

        protected override void Select(TrackModel track)
        {
            MarkSelected(track);
            var index = Model.OptionsList.IndexOf(track);
            chromecastService.SetTextTrackAsync(index <= 0 ? (int?)null : index - 1);
        }
    }
}
