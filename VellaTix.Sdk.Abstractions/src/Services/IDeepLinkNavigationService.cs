/*
 * Navigates to a deep link and returns a bool result asynchronously.
 */
using DeepLinkData = Dordenor.Sdk.Abstractions.Data.DeepLinkData;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Data;

    public interface IDeepLinkNavigationService
    {
        Task<bool> NavigateToAsync(DeepLinkData deeplink);
    }
}
