/*
 * Wraps the playlist endpoints of the remote API. Each method writes the current device platform
 * codename and the token held by the token manager into the caller's args object. It then hands a
 * request, built from the serviceCodename prefix and an action name, to the inherited
 * httpClientService. Adding, removing and setting contents, and the per-media playlist lookup, go
 * out as POSTs; continue contents and playlist contents go out as GETs. Nothing is cached, so each
 * call reads the token at the moment it runs.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using GetContinueContentsArgs = Dordenor.Video.Contracts.Messages.GetContinueContentsArgs;
using GetContinueContentsResponse = Dordenor.Video.Contracts.GetContinueContentsResponse;
using GetPlaylistMediaContentsArgs = Dordenor.Video.Contracts.Messages.GetPlaylistMediaContentsArgs;
using GetPlaylistMediaContentsResponse = Dordenor.Video.Contracts.Messages.GetPlaylistMediaContentsResponse;
using GetUserPlaylistForMediaContentsArgs = Dordenor.Video.Contracts.GetUserPlaylistForMediaContentsArgs;
using GetUserPlaylistForMediaContentsResponse = Dordenor.Video.Contracts.Messages.GetUserPlaylistForMediaContentsResponse;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BelberelPlaylistApiService : DordenorApiService, IBelberelPlaylistApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Route prefix for every endpoint here; for example AddMediaContent becomes
        /// BelberelPlaylist/AddMediaContent.
        /// </summary>
        private readonly string serviceCodename = "BelberelPlaylist";

        public BelberelPlaylistApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<AddMediaContentPlaylistResult>> AddMediaContentAsync(AddMediaContentPlaylistArgs args)
        {
            // The args object is changed in place, so any platform or token the caller set is
            // overwritten. This args type names its token field TokenValue, unlike the Token field
            // of the GET args.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.TokenValue = tokenManager.Token;

            return httpClientService.DoPostAsync<AddMediaContentPlaylistArgs, AddMediaContentPlaylistResult>(new ApiRequestData<AddMediaContentPlaylistArgs>(serviceCodename + "/AddMediaContent", args));
        }

        public Task<ApiResponseWrapper<GetContinueContentsResponse>> GetContinueContentsAsync(GetContinueContentsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            // The custom serializer is registered under int[], but the lambda tests for
            // IList<int>, which an int[] satisfies. It only handles a property named ContentIds.
            return httpClientService.DoGetAsync<GetContinueContentsArgs, GetContinueContentsResponse>(new ApiRequestData<GetContinueContentsArgs>(serviceCodename + "/GetContinueContents", args)
            {
                SerializerFuncs = new Dictionary<System.Type, System.Func<string, object, string>>()
                {
                    { typeof(int[]), (str, obj) =>
                        {
                            if(str == "ContentIds")
                            {
                                if(obj is IList<int> ll)
                                {
                                    // Joins the ids into one comma list, so ids 3, 7 and 9 give
                                    // ContentIds=3,7,9, and an empty list gives ContentIds= with
                                    // nothing after the sign.
                                    return $"ContentIds={string.Join(",", ll)}";
                                }
                            }

                            // Any other property name of this type, or a null value, yields an
                            // empty string instead of a name=value fragment.
                            return string.Empty;
                        }
                    }
                }
            });
        }

        public Task<ApiResponseWrapper<GetPlaylistMediaContentsResponse>> GetPlaylistMediaContentsAsync(GetPlaylistMediaContentsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoGetAsync<GetPlaylistMediaContentsArgs, GetPlaylistMediaContentsResponse>(new ApiRequestData<GetPlaylistMediaContentsArgs>(serviceCodename + "/GetPlaylistMediaContents", args));
        }

        public Task<ApiResponseWrapper<RemoveMediaContentPlaylistResult>> RemoveMediaContentAsync(RemoveMediaContentPlaylistArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.TokenValue = tokenManager.Token;

            return httpClientService.DoPostAsync<RemoveMediaContentPlaylistArgs, RemoveMediaContentPlaylistResult>(new ApiRequestData<RemoveMediaContentPlaylistArgs>(serviceCodename + "/RemoveMediaContent", args));
        }

        public Task<ApiResponseWrapper<SetMediaContentsResult>> SetMediaContentsAsync(SetMediaContentsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.TokenValue = tokenManager.Token;

            return httpClientService.DoPostAsync<SetMediaContentsArgs, SetMediaContentsResult>(new ApiRequestData<SetMediaContentsArgs>(serviceCodename + "/SetMediaContents", args));
        }

        /// <summary>
        /// Unlike the other lookups, this one is sent as a POST even though its name starts with
        /// Get, and its method name has no Async suffix.
        /// </summary>
        public Task<ApiResponseWrapper<GetUserPlaylistForMediaContentsResponse>> GetUserPlaylistForMediaContents(GetUserPlaylistForMediaContentsArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<GetUserPlaylistForMediaContentsArgs, GetUserPlaylistForMediaContentsResponse>(new ApiRequestData<GetUserPlaylistForMediaContentsArgs>(serviceCodename + "/GetUserPlaylistForMediaContents", args));
        }
    }
}
