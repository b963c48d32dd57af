/*
 * Navigates to a deep link target and returns a bool outcome asynchronously.
 */
using Dordenor.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IDeepLinkNavigationService
    {
        Task<bool> NavigateToAsync(DeepLinkData deeplink);
    }
}
