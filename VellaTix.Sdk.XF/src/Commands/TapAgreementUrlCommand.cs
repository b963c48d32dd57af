/*
 * Opens an agreement's document URL in the device browser, but only when it is a well-formed
 * absolute URI.
 */
using System;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;

namespace VellaTix.Sdk.XF.Commands
{
    /// <summary>
    /// Opens the document of an agreement (its definition's document URL) in the browser.
    /// </summary>
    public class TapAgreementUrlCommand : BaseCommand<AgreementModel>
    {
        private readonly IExternalLinksService externalLinksService;

        public TapAgreementUrlCommand(IExternalLinksService externalLinksService)
        {
            this.externalLinksService = externalLinksService;
        }

        /// <summary>
        /// A null agreement or a null URL gives false.
        /// </summary>
        public override bool CanExecute(AgreementModel parameter) =>
            Uri.IsWellFormedUriString(parameter?.DefinitionDocumentUrl, UriKind.Absolute);

        /// <summary>
        /// async void, so exceptions from opening the browser never reach the caller; the check is
        /// repeated because ICommand callers may skip CanExecute.
        /// </summary>
        public override async void Execute(AgreementModel parameter)
        {
            if (CanExecute(parameter))
            {
                await externalLinksService.OpenDeviceBrowserScreenAsync(new Uri(parameter.DefinitionDocumentUrl), "Agreement document");
            }
        }
    }
}
