/*
 * Shows a fixed alert explaining how to watch VOD, with title, body and button text all read from
 * localized string keys.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;

namespace VellaTix.Sdk.XF.Commands
{
    public class HowToWatchVodCommand : AsyncCommand
    {
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;

        public HowToWatchVodCommand(IAlertService alertService, IStringsService stringsService)
        {
            this.alertService = alertService;
            this.stringsService = stringsService;
        }

        public override async Task ExecuteAsync()
        {
            // The text keys used here are the iOS variants, and the alert has a single OK button.
            await alertService.DisplayAlertAsync(
                stringsService.Format("sdk.howToWatchVodTitleIos"),
                stringsService.Format("sdk.howToWatchVodDescriptionIos"),
                stringsService.Format("sdk.ok")
            );
        }
    }
}
