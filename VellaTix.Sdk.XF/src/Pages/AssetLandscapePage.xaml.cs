/*
 * Shows an asset page whose container follows the scroll view's pull past the top, with the scroll
 * handler hooked at construction and unhooked once on disposal.
 */
namespace VellaTix.Sdk.XF.Pages
{
    using Xamarin.Forms.Xaml;

    /// <inheritdoc />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetLandscapePage
    {
        private bool disposed;

        /// <inheritdoc cref="AssetLandscapePage"/>
        public AssetLandscapePage(string assetId)
            : base(assetId)
        {
            this.InitializeComponent();

            this.InitalizeScrollToTop(this.AssetScrollView);

            this.AnalyticsPageName = "Asset screen";
            this.AssetScrollView.Scrolled += this.AssetScrollViewScrolled;
        }

        private void AssetScrollViewScrolled(object sender, Xamarin.Forms.ScrolledEventArgs e)
        {
            // Only at or above the top (ScrollY zero or negative, e.g. -30 on a pull-down) does
            // the container shift by ScrollY; positive scrolling leaves its last offset.
            if (this.AssetScrollView.ScrollY <= 0)
            {
                this.Container.TranslationY = this.AssetScrollView.ScrollY;
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            // Set before unhooking so repeated Dispose calls return early.
            this.disposed = true;

            if (disposing)
            {
                this.AssetScrollView.Scrolled -= this.AssetScrollViewScrolled;
            }

            base.Dispose(disposing);
        }
    }
}
