/*
 * Reports a module error by showing an alert with an empty title, the text formatted from the
 * definition's StringKey and a button labelled from the sdk.ok key.
 */
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public class DordenorSdkModuleErrorHandler : IModuleErrorHandler
    {
        private readonly IStringsService stringsService;
        private readonly IAlertService alertService;

        public DordenorSdkModuleErrorHandler(
            IStringsService stringsService,
            IAlertService alertService
            )
        {
            this.stringsService = stringsService;
            this.alertService = alertService;
        }

        public async Task HandleAsync(ErrorDefinition errorDefinition, object exception)
        {
            // The exception argument is not read. The returned task completes when the alert task
            // does.
            await this.alertService.DisplayAlertAsync(string.Empty, this.stringsService.Format(errorDefinition.StringKey), this.stringsService.Format("sdk.ok"));
        }
    }
}
