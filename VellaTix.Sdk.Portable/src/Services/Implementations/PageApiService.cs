/*
 * Fills each request's token and platform fields from the injected services right before dispatch.
 * It then sends the args as a GET through the inherited httpClientService, on a route made of the
 * fixed prefix and an action name. The caller's cancellation token is attached to the request
 * data.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Autofac;
using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Sends page and section requests under the VellaTixPage service path, stamping each request
    /// with the current token and device platform.
    /// </summary>
    public class PageApiService : DordenorApiService, IPageApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Prefix for every route, so a page request goes to VellaTixPage/GetPageContent.
        /// </summary>
        private readonly string serviceCodename = "VellaTixPage";

        public PageApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetPageContentResponse>> GetPageContentAsync(
            GetPageContentArgs args, CancellationToken cancellationToken = default)
        {
            // Overwrites any token or platform the caller set, so the values read at call time are
            // the ones sent.
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoGetAsync<GetPageContentArgs, GetPageContentResponse>(
                new ApiRequestData<GetPageContentArgs>(serviceCodename + "/GetPageContent", args) { CancellationToken = cancellationToken });
        }

        public Task<ApiResponseWrapper<GetSectionContentResponse>> GetSectionContentAsync(
            GetSectionContentArgs args, CancellationToken cancellationToken = default)
        {
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // Missing paging values default to page 1 with a limit of 1, while explicit values
            // pass unchanged; for example, Page null with Limit 20 is sent as Page 1, Limit 20.
            args.Page = args.Page ?? 1;
            args.Limit = args.Limit ?? 1;
            return httpClientService.DoGetAsync<GetSectionContentArgs, GetSectionContentResponse>(
                new ApiRequestData<GetSectionContentArgs>(serviceCodename + "/GetSectionContent", args) { CancellationToken = cancellationToken });
        }
    }
}
