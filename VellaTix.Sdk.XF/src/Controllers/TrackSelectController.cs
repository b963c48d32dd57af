using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// A track choice popup (audio, subtitles, quality): it lists the tracks with the selected one
    /// marked; a tap selects the track and closes the popup.
    /// </summary>
    public abstract class TrackSelectController : ITrackSelectController
    {
        private readonly INavigationService navigationService;

        protected TrackSelectController(INavigationService navigationService)
        {
            this.navigationService = navigationService;
            IosTapCommand = new Command<TrackModel>(track => HandleItemTap(Model.OptionsList.IndexOf(track)));
        }

        public TrackSelectModel Model { get; } = new TrackSelectModel();

        public ICommand IosTapCommand { get; }

        /// <summary>Fills the list from the tracks offered now.</summary>
        protected void SetOptions(IEnumerable<TrackModel> tracks)
        {
            Model.OptionsList = tracks?.ToList() ?? new List<TrackModel>();
            Model.SelectedIndex = Model.OptionsList.IndexOf(Model.OptionsList.FirstOrDefault(t => t.IsSelected));
        }

        public void HandleItemTap(int index)
        {
            if (index < 0 || index >= Model.OptionsList.Count)
            {
                return;
            }

            Select(Model.OptionsList[index]);
            Model.SelectedIndex = index;
            navigationService.NavigationPopups.ClosePopupAsync();
        }

        protected abstract void Select(TrackModel track);

        /// <summary>Marks the track as the only one selected in the list.</summary>
        protected void MarkSelected(TrackModel track)
        {
            foreach (var option in Model.OptionsList)
            {
                option.IsSelected = ReferenceEquals(option, track);
            }
        }
    }
}
