/*
 * Sends search requests to the "Tile/Search" endpoint through the inherited HTTP client. Before
 * each request it writes the device platform codename and the current token into the caller's
 * args, and adds an application tag when one is set.
 */
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class SearchApiService : DordenorApiService, ISearchApiService
    {
        private readonly string serviceCodename = "Tile";
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;

        private string applicationTagValue;
        /// <summary>
        /// The tag is read from Preferences, falling back to the app settings value, and cached in
        /// the field; a null result is not cached, so it is read again on the next call.
        /// </summary>
        private string ApplicationTag => applicationTagValue ??= Preferences.Get("applicationTag", appSettings.ApplicationTag);

        public SearchApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<SearchResponse>> SearchAsync(SearchArgs args, CancellationToken cancellationToken = default)
        {
            // Cancellation is checked before the caller's args object is modified.
            cancellationToken.ThrowIfCancellationRequested();

            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.TokenValue = tokenManager.Token;

            // A blank tag leaves whatever ApplicationTag the caller already put on args.
            if (!string.IsNullOrWhiteSpace(ApplicationTag))
            {
                args.ApplicationTag = ApplicationTag;
            }

            return httpClientService.DoPostAsync<SearchArgs, SearchResponse>(new ApiRequestData<SearchArgs>(serviceCodename + "/Search", args)
            {
                CancellationToken = cancellationToken
            });
        }
    }
}
