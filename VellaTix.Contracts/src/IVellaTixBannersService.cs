using VellaTix.Contracts.Messages;
using Dordenor.Video.Banners.Contracts.Messages;

namespace VellaTix.Contracts
{
    /// <summary>
    /// Returns a Dordenor Go response type but takes its arguments from the Dordenor.Video.Banners
    /// contracts namespace.
    /// </summary>
    public interface IVellaTixBannersService
    {
        /// <summary>
        /// Get banners for Dordenor Go grouped by banner group.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Result of banners and banner groups</returns>
        VellaTixGetBannersResponse GetBanners(GetBannersArgs args);
    }
}
