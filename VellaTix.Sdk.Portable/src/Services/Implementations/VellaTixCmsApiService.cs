/*
 * Reads page content from routes under a CMS prefix with GET requests through the inherited HTTP
 * client service. Each method stamps the platform codename on the caller's args, and the list
 * queries also clamp paging before the args are turned into a query string. How the args become
 * query parameters is set per request. The single-content read uses a property rename map. The
 * list reads use a serializer for string array properties that writes the category filters as
 * comma-joined values.
 */
using Autofac;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Contracts.Messages;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Reads content from endpoints under the "VellaTixCms" prefix, with GET query strings built
    /// from the args.
    /// </summary>
    public class VellaTixCmsApiService : DordenorApiService, IVellaTixCmsApiService
    {
        private readonly ITokenManager tokenManager;
        private readonly IDevicePlatform devicePlatform;
        private readonly string serviceCodename = "VellaTixCms";

        public VellaTixCmsApiService(AppSettings appSettings, ITokenManager tokenManager, IDevicePlatform devicePlatform, ILifetimeScope scope) :
            base(appSettings, scope)
        {
            this.tokenManager = tokenManager;
            this.devicePlatform = devicePlatform;
        }

        public async Task<ApiResponseWrapper<GetPageContentResult>> GetContentAsync(GetContentArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // The PropertiesMap sends PageContentCodename under the query name "codename". These
            // awaits have no ConfigureAwait(false), so their continuations resume on the captured
            // context if there is one.
            return await httpClientService.DoGetAsync<GetContentArgs, GetPageContentResult>(new ApiRequestData<GetContentArgs>()
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/GetContent",
                PropertiesMap = new Dictionary<string, string>()
                {
                    { nameof(GetContentArgs.PageContentCodename), "codename" }
                }
            });
        }

        public async Task<ApiResponseWrapper<GetPageContentsResult>> GetContentsAsync(GetContentsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // Page and Limit are clamped to at least 1 and written back to args. For example, a
            // Page of 0 or -3 becomes 1, while 5 stays 5.
            args.Page = Math.Max(1, args.Page);
            args.Limit = Math.Max(1, args.Limit);
            // SerializerFuncs is keyed by property type, and each entry receives the property name
            // and its value and returns the query fragment for that property.
            return await httpClientService.DoGetAsync<GetContentsArgs, GetPageContentsResult>(new ApiRequestData<GetContentsArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/GetContents",
                SerializerFuncs = new Dictionary<Type, Func<string, object, string>>
                {
                    { typeof(string[]), (str, obj) =>
                    {
                        // The as cast yields null for a value that is not a string array, and that
                        // null serializes to an empty string below.
                        var array = obj as string[];
                        switch (str)
                        {
                            case nameof(GetContentsArgs.OrCategoryCodenames):
                            case nameof(GetContentsArgs.CategoryCodenames):
                            case nameof(GetContentsArgs.CategoryIds):
                            {
                                // For example, CategoryCodenames ["news","sport"] becomes
                                // "CategoryCodenames=news,sport". An empty array gives
                                // "CategoryIds=" with no values, while a null array gives an empty
                                // string.
                                return array != null ? $"{str}={string.Join(",", array)}" : string.Empty;
                            }
                            default:
                            {
                                // Any other string array property is serialized as an empty
                                // string.
                                return string.Empty;
                            }
                        }
                    } }
                }
            });
        }

        /// <summary>
        /// Uses the same paging clamp and the same array serialization as GetContentsAsync, but
        /// targets the GetContentsInfo route and returns the info result type.
        /// </summary>
        public async Task<ApiResponseWrapper<GetPageContentsInfoResult>> GetContentsInfoAsync(GetContentsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Page = Math.Max(1, args.Page);
            args.Limit = Math.Max(1, args.Limit);
            return await httpClientService.DoGetAsync<GetContentsArgs, GetPageContentsInfoResult>(new ApiRequestData<GetContentsArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = $"{serviceCodename}/GetContentsInfo",
                SerializerFuncs = new Dictionary<Type, Func<string, object, string>>
                {
                    { typeof(string[]), (str, obj) =>
                        {
                            var array = obj as string[];
                            switch (str)
                            {
                                case nameof(GetContentsArgs.OrCategoryCodenames):
                                case nameof(GetContentsArgs.CategoryCodenames):
                                case nameof(GetContentsArgs.CategoryIds):
                                    {
                                        return array != null ? $"{str}={string.Join(",", array)}" : string.Empty;
                                    }
                                default:
                                    {
                                        return string.Empty;
                                    }
                            }
                        } }
                }
            });
        }

    }
}
