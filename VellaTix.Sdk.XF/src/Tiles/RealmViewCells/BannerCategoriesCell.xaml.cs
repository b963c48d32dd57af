/*
 * Labels a list cell's watch button with a localized string chosen by whether the bound asset is
 * current. The strings service is resolved in InitializeCell and used on every binding-context
 * change.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class BannerCategoriesCell : FastCell
    {
        private IStringsService? stringsService;

        protected override void InitializeCell()
        {
            InitializeComponent();
            this.stringsService = SingletonUtil.Resolve<IStringsService>();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A binding context that is not AssetLiveData, or an unresolved strings service,
            // leaves the button text unchanged. IsCurrent true selects "sdk.watchLive", otherwise
            // "sdk.watchVOD".
            if (this.BindingContext is AssetLiveData assetLiveData && this.stringsService != null)
                this.WatchButton.Text = this.stringsService.Format(assetLiveData.IsCurrent
                    ? "sdk.watchLive" : "sdk.watchVOD");
        }
    }
}
