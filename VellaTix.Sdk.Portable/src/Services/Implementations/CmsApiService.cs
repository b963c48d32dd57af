/*
 * Requests CMS page content for the current platform from the "VellaTixCms" endpoints through the
 * inherited httpClientService, always as GET. A single page is looked up by its codename. The
 * paged list and the list info both go through ContentsRequest, which fixes the paging values and
 * supplies custom serializers for array properties. Every call writes the device platform codename
 * into the caller's args before sending.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The CMS calls of the SDK's own message types (startup pages, landing, cookie policy, help):
    /// the same "VellaTixCms" endpoints and queries as VellaTixCmsApiService.
    /// </summary>
    public class CmsApiService : DordenorApiService, ICmsApiService
    {
        private readonly IDevicePlatform devicePlatform;
        /// <summary>
        /// Prefix of every target URL, for example "VellaTixCms/GetContents".
        /// </summary>
        private readonly string serviceCodename = "VellaTixCms";

        public CmsApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ILifetimeScope scope) :
            base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
        }

        public Task<ApiResponseWrapper<GetPageContentResult>> GetContentAsync(GetContentArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // PropertiesMap pairs the args property PageContentCodename with the name "codename",
            // so the value travels under that name instead of the property name.
            return httpClientService.DoGetAsync<GetContentArgs, GetPageContentResult>(new ApiRequestData<GetContentArgs>()
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/GetContent",
                PropertiesMap = new Dictionary<string, string>()
                {
                    { nameof(GetContentArgs.PageContentCodename), "codename" }
                }
            });
        }

        /// <summary>
        /// GetContentsAsync and GetContentsInfoAsync build identical requests; only the endpoint
        /// name and the result type differ.
        /// </summary>
        public Task<ApiResponseWrapper<GetPageContentsResult>> GetContentsAsync(GetContentsArgs args)
        {
            return httpClientService.DoGetAsync<GetContentsArgs, GetPageContentsResult>(ContentsRequest(args, "GetContents"));
        }

        public Task<ApiResponseWrapper<GetPageContentsInfoResult>> GetContentsInfoAsync(GetContentsArgs args)
        {
            return httpClientService.DoGetAsync<GetContentsArgs, GetPageContentsInfoResult>(ContentsRequest(args, "GetContentsInfo"));
        }

        /// <summary>
        /// Page and Limit at least 1; the category arrays go out comma-separated, a null one not at all.
        /// </summary>
        private ApiRequestData<GetContentsArgs> ContentsRequest(GetContentsArgs args, string method)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // Zero or negative values are raised to 1: Page = 0 becomes 1, Limit = -5 becomes 1,
            // and Page = 3 stays 3. This changes the caller's args object.
            args.Page = Math.Max(1, args.Page);
            args.Limit = Math.Max(1, args.Limit);
            return new ApiRequestData<GetContentsArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/{method}",
                SerializerFuncs = new Dictionary<Type, Func<string, object, string>>
                {
                    { typeof(string[]), (str, obj) =>
                        {
                            // SerializerFuncs is keyed by the property's type. Each function
                            // receives the property name and its value and returns the query
                            // fragment for that property.
                            var array = obj as string[];
                            switch (str)
                            {
                                case nameof(GetContentsArgs.OrCategoryCodenames):
                                case nameof(GetContentsArgs.CategoryCodenames):
                                    // CategoryCodenames = {"a","b"} gives "CategoryCodenames=a,b",
                                    // and a null array gives an empty string. Any other string[]
                                    // property always yields an empty string.
                                    return array != null ? $"{str}={string.Join(",", array)}" : string.Empty;
                                default:
                                    return string.Empty;
                            }
                        } },
                    { typeof(int[]), (str, obj) =>
                        {
                            var array = obj as int[];
                            // Applies to every int[] property whatever its name: {1,2,3} gives
                            // "Name=1,2,3", and null gives an empty string.
                            return array != null ? $"{str}={string.Join(",", array)}" : string.Empty;
                        } }
                }
            };
        }
    }
}
