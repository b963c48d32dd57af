/*
 * Runs a product purchase. A geolocation configuration can forbid purchases and show an alert.
 * Products that are neither in-app nor web-view purchases open a CMS how-to-watch page, and the
 * rest go to the purchase command handler, during which CanExecute returns false. The constructor
 * subscribes to PaymentConfirmed messages from the in-app billing service, and such a message
 * completes the Completed observable, which never emits a value.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Commands;
using System.Reactive;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using Xamarin.Forms;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.InApp;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class ProductPurchaseCommand : AsyncCommand<IProductPurchaseModel>
    {
        protected readonly IAlertService alertService;
        protected readonly IPurchaseCommandHandler purchaseCommandHandler;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IStringsService stringsService;
        private readonly IDeviceConfig deviceConfig;
        protected readonly INavigationService navigationService;
        private readonly IViewsConfigurationManager<IViewDefinition> viewsConfigurationManager;

        public ProductPurchaseCommand(
            IAlertService alertService,
            IPurchaseCommandHandler purchaseCommandHandler,
            IDeviceConfig deviceConfig,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IStringsService stringsService,
            IViewsConfigurationManager<IViewDefinition> viewsConfigurationManager,
            INavigationService navigationService)
            : base()
        {
            this.alertService = alertService;
            this.purchaseCommandHandler = purchaseCommandHandler;
            this.configurationContainer = configurationContainer;
            this.deviceConfig = deviceConfig;
            this.stringsService = stringsService;
            this.navigationService = navigationService;
            this.viewsConfigurationManager = viewsConfigurationManager;

            // Every PaymentConfirmed message calls OnCompleted. After the first one, the Rx
            // subject ignores further completions, so subscribers see a single completion per
            // command instance.
            MessagingCenter.Subscribe<IInAppBillingService, IInAppProductPurchaseModel>(this, "PaymentConfirmed",
                (_, args) =>
                {
                    this.OnCompleted();
                });
        }

        /// <summary>
        /// Logs the concrete model type before running. Parameters that are not an
        /// IProductPurchaseModel are ignored without feedback. Because the method is async void,
        /// exceptions from ExecuteAsync are raised on the synchronization context instead of being
        /// returned to the caller.
        /// </summary>
        public override async void Execute(object parameter)
        {
            if (parameter is IProductPurchaseModel args)
            {
                VellaTix.Sdk.Abstractions.Infrastructure.Logger.WriteLine($"{nameof(ProductPurchaseCommand)}: {args.GetType().Name}");
                await this.ExecuteAsync(args);
            }
        }

        private readonly System.Reactive.Subjects.Subject<Unit> subject = new System.Reactive.Subjects.Subject<Unit>();

        /// <summary>
        /// Completes when a payment is confirmed (PaymentConfirmed message).
        /// </summary>
        public IObservable<Unit> Completed => this.subject;

        /// <summary>
        /// Public, so code outside the message subscription can also complete the observable. Once
        /// completed, it cannot emit again.
        /// </summary>
        public void OnCompleted()
        {
                this.subject.OnCompleted();
        }

        public override async Task ExecuteAsync(IProductPurchaseModel product)
        {
            // A missing GeolocalizationOperations map leaves purchases allowed. When the map
            // exists, a missing Purchase key counts as forbidden. Example: a map holding
            // Purchase=true passes, while an empty map or Purchase=false shows the geofencing
            // alert and stops.
            if (configurationContainer.Configuration.GeolocalizationOperations is not null)
            {
                var allowedToPurchase = configurationContainer.Configuration.GeolocalizationOperations.GetValueOrDefault("Purchase", false);

                if (!allowedToPurchase)
                {
                    await this.alertService.DisplayAlertAsync(
                        this.stringsService.Format("sdk.geofencingTitle"),
                        this.stringsService.Format("sdk.geofencingText"),
                        this.stringsService.Format("sdk.ok"));
                    return;
                }
            }

            // Products sold outside the app (neither an in-app nor a web-view purchase) open the
            // how-to-watch page (no NoInAppProductPurchaseModel exists in any part).
            if (product is not IInAppProductPurchaseModel && product is not VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView.IWebViewProductPurchaseModel)
            {
                await this.HandleHowToWatchAsync(product);
                return;
            }

            // Blocks re-entry while the handler runs; the flag is cleared even if the handler throws.
            this.isPurchaseCommandRequested = true;
            try
            {
                await this.purchaseCommandHandler.HandlePurchaseCommandAsync(product);
            }
            finally
            {
                this.isPurchaseCommandRequested = false;
            }
        }

        /// <summary>
        /// Per instance, unlike the static flags of other commands. It is only true between the
        /// start and the end of the handler call.
        /// </summary>
        private bool isPurchaseCommandRequested;

        public override bool CanExecute(IProductPurchaseModel args)
        {
            return !this.isPurchaseCommandRequested;
        }

        /// <summary>
        /// Takes the first view definition whose config values include how-to-watch. When none
        /// exists or the device config turns off CMS how-to-watch pages, nothing happens and the
        /// command ends silently.
        /// </summary>
        private async Task HandleHowToWatchAsync(IProductPurchaseModel productPurchase)
        {
            var howToWatch = this.viewsConfigurationManager
                .ViewsDefinitions
                .FirstOrDefault(x => x.Data.Config.Values.Contains("how-to-watch"));

            if (howToWatch != null && this.deviceConfig.ShowCMSPagesHowToWatch)
            {
                await this.navigationService.NavigationPages.NavigateToAsync("Cms", howToWatch.Data.Parameters.AsCustomParameters());
            }
        }
    }
}
