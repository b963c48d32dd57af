using System;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Base of the asset pages (the ones with the player): binds the asset's controller, chosen
    /// by the asset controller provider, and tells the player manager when the page shows or hides.
    /// </summary>
    public class BasePlayerAssetPage : BaseContentPage
    {
        protected readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IDisposable assetModel;

        public BasePlayerAssetPage(string assetId)
        {
            AssetId = assetId;
            NavigationService = GetDependency<INavigationService>();
            playerManagerService = GetDependency<IPlayerManagerServiceXf>();
            var asset = GetDependency<ILiveDataDb>().Find<AssetLiveData>(assetId);
            assetModel = asset;
            Controller = GetDependency<IAssetControllerProvider>().GetAssetController(this, asset.Item);
            // The id the page was opened with is the asset its view model shows.
            (Controller as INavigationParameter)?.SetParameter(assetId);
            BindingContext = Controller;
        }

        public string AssetId { get; }

        protected INavigationService NavigationService { get; }

        protected IAssetController Controller { get; }

        protected void InitalizeScrollToTop(ScrollView scrollView)
        {
            if (Controller != null)
            {
                Controller.ScrollToTopAsync = () => scrollView.ScrollToAsync(0, 0, true);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            playerManagerService.OnPageAppearing(AssetId);
        }

        protected override void OnDisappearing()
        {
            playerManagerService.OnPageDisappearing();
            base.OnDisappearing();
        }

        /// <summary>
        /// Back first brings a fullscreen player back to the page's window; only then does it
        /// leave the page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (playerManagerService.PlayerScopeIsLife
                && playerManagerService.Resolve<IPlayerLayerContainer>().CurrentPlayerState == "Fullscreen")
            {
                GetDependency<IPlayerEventFactory>().ExecuteAsync("OnBackButtonPressed", GetType().Name);
                return true;
            }

            return base.OnBackButtonPressed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                assetModel?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
