/*
 * Opens the platform share sheet for an asset, with a deep link built from the PortalUrl setting
 * and a text built from the asset's titles.
 */
#nullable enable

using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Services.Implementations;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Commands
{
    public class ShareAssetCommand : AsyncCommand<AssetLiveData>
    {
        private readonly ISettingsManager settingsManager;

        public ShareAssetCommand(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        public override async Task ExecuteAsync(AssetLiveData talladexAssetModel)
        {
            var assetInfo = talladexAssetModel;
            // A missing setting or a non-string value becomes an empty string before it reaches
            // the deep-link builder.
            var portalUrl = this.settingsManager.GetSetting("Video.Urls.PortalUrl") as string ?? string.Empty;

            var url = DeepLinkManager.CreateDeepLinkUrl(portalUrl, talladexAssetModel);

            var text = assetInfo.Title;

            // Example: series Night Shift and title Episode 3 give Night Shift · Episode 3, while
            // a blank series title leaves just Episode 3. The same text fills both Text and
            // Subject.
            if (!string.IsNullOrWhiteSpace(assetInfo.SeriesTitle))
            {
                text = assetInfo.SeriesTitle + " · " + assetInfo.Title;
            }

            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = url,
                Text = text,
                Subject = text
            });
        }
    }
}
