/*
 * Sets the watch button caption of a grid cell from its bound asset, using the live wording when
 * the asset is current and the on-demand wording otherwise; the strings service is resolved once
 * and reused.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
  public partial class BannerCellControl : Grid
  {
    private readonly IStringsService stringsService;

    public BannerCellControl()
    {
      InitializeComponent();

      stringsService = SingletonUtil.Resolve<IStringsService>();
    }

    protected override void OnBindingContextChanged()
    {
      base.OnBindingContextChanged();

      var assetLiveData = BindingContext as AssetLiveData;

      // A null or non-asset binding context leaves the previous button text in place.
      if (assetLiveData is null)
        return;

      WatchButton.Text = stringsService.Format(assetLiveData.IsCurrent ? "sdk.watchLive" : "sdk.watchVOD");
    }
  }
}
