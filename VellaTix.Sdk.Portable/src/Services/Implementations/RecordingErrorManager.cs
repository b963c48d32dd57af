/*
 * Turns a recording error codename into user feedback. When the codename reports insufficient
 * quota, it shows a toast with a localized message, and it does nothing for any other codename.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RecordingErrorManager : IRecordingErrorManager
    {
        private readonly IStringsService stringsService;
        private readonly IToastService toastService;

        public RecordingErrorManager(
            IStringsService stringsService,
            IToastService toastService)
        {
            this.stringsService = stringsService;
            this.toastService = toastService;
        }

        public async Task HandleErrorAsync(string errorCodename, ScheduleRecordingResult scheduleRecordingResult)
        {
            // The comparison is exact and case-sensitive, so any other spelling of the codename
            // shows nothing.
            if (errorCodename == "quota_insufficient")
            {
                this.toastService.ShowToast(this.stringsService.Format("sdk.insufficientSpaceMessage"));
            }
        }
    }
}
