/*
 * Computes banner sizes and banner image sizes as Xamarin.Forms sizes from the banner count and an
 * optional ratio.
 */
using Size = Xamarin.Forms.Size;
namespace VellaTix.Sdk.Abstractions.Services
{
    using Data;

    public interface IBannerLayoutSizeService
    {
        Size GetBannerSize(int bannersCount, double? ratio = null);
        Size GetBannerImageSize(int bannersCount, double? ratio = null);
    }
}
