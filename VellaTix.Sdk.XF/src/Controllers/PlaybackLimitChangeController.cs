/*
 * Builds a single-choice list of playback limits and marks the limit now in force. The list holds
 * an "off" item with zero minutes, then one item per operator limit. On OK it applies the choice
 * through the watching-limits manager and closes the popup. Every selection, from the constructor
 * or an iOS tap, goes through Select, which keeps the choice exclusive. minutesInForce is captured
 * once in the constructor, and OK compares the chosen item against it to decide whether anything
 * changes.
 */
using System.Linq;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Sets the daily playback limit of this device: "off" or one of the operator's limits
    /// (minutes); OK applies the chosen one through the watching-limits manager.
    /// </summary>
    public class PlaybackLimitChangeController : BaseController<PlaybackLimitChangeModel>
    {
        private readonly IWatchingLimitsManager watchingLimitsManager;
        private readonly INavigationService navigationService;
        /// <summary>
        /// Minutes of the limit enabled when the page was built, or 0 when none was; OK compares
        /// the chosen item against it.
        /// </summary>
        private readonly int minutesInForce;

        public PlaybackLimitChangeController(
            IWatchingLimitsManager watchingLimitsManager,
            IStringsService stringsService,
            INavigationService navigationService)
        {
            this.watchingLimitsManager = watchingLimitsManager;
            this.navigationService = navigationService;

            var minutesText = stringsService.Format("sdk.minutes");
            // The "off" entry uses 0 minutes, so it matches minutesInForce when no limit is
            // enabled.
            Model.WatchingLimitsList.Add(new PlaybackLimitItemModel { Text = stringsService.Format("sdk.playbackLimitOff"), Minutes = 0 });
            // A null limits array leaves the "off" entry as the only choice.
            foreach (var minutes in watchingLimitsManager.TimeLimitsArray ?? new int[0])
            {
                Model.WatchingLimitsList.Add(new PlaybackLimitItemModel { Text = $"{minutes} {minutesText}", Minutes = minutes });
            }

            // The limit in force is chosen ("off" when none is); the page shows the introduction itself.
            minutesInForce = watchingLimitsManager.IsWatchingLimitEnabled ? watchingLimitsManager.TimeLimitValueInMinutes : 0;
            // If the enabled limit is not among the operator's values (say 45 with a list of 30
            // and 60), FirstOrDefault returns null. Select then ignores it, nothing is selected
            // and OK stays disabled.
            Select(Model.WatchingLimitsList.FirstOrDefault(item => item.Minutes == minutesInForce));

            foreach (var item in Model.WatchingLimitsList)
            {
                // Covers IsSelected changes made outside Select, so the OK button's state follows
                // them too.
                item.PropertyChanged += (_, e) => OnPropertyChanged(nameof(IsPositiveButtonEnabled));
            }

            SetCommands();
        }

        public bool IsPositiveButtonEnabled => Model.WatchingLimitsList.Any(item => item.IsSelected);

        public ICommand PositiveButtonCommand { get; private set; }

        public ICommand NegativeButtonCommand { get; private set; }

        public ICommand IosItemTapCommand { get; private set; }

        protected override void SetCommands()
        {
            base.SetCommands();

            IosItemTapCommand = new Command<PlaybackLimitItemModel>(Select);
            NegativeButtonCommand = new Command(async () => await navigationService.NavigationPopups.ClosePopupAsync());
            PositiveButtonCommand = new Command(async () =>
            {
                // Select keeps at most one item selected, so the first selected one is the choice.
                var selected = Model.WatchingLimitsList.FirstOrDefault(item => item.IsSelected);
                if (selected == null)
                {
                    return;
                }

                // Setting a limit starts the day's count again, so the one in force is left as it is.
                if (selected.Minutes > 0 && selected.Minutes != minutesInForce)
                {
                    watchingLimitsManager.EnableWatchingLimit(selected.Minutes);
                }
                else if (selected.Minutes != minutesInForce)
                {
                    watchingLimitsManager.DisableWatchingLimit();
                }

                // The popup closes whichever branch ran, including when nothing changed.
                await navigationService.NavigationPopups.ClosePopupAsync();
            });
        }

        /// <summary>
        /// Ignores null; otherwise selects only this item (compared by reference), stores its index
        /// and refreshes the OK button state.
        /// </summary>
        private void Select(PlaybackLimitItemModel item)
        {
            if (item == null)
            {
                return;
            }

            foreach (var other in Model.WatchingLimitsList)
            {
                other.IsSelected = ReferenceEquals(other, item);
            }

            Model.SelectedIndex = Model.WatchingLimitsList.IndexOf(item);
            OnPropertyChanged(nameof(IsPositiveButtonEnabled));
        }
    }
}
