/*
 * Fetches recordings from "Pvr/GetRecordings" on its own, without the rest of the PVR client. The
 * method stamps the caller's args in place with the platform codename and the current token, then
 * issues a GET through the inherited httpClientService. Unlike PvrApiService.GetRecordingsAsync,
 * it sets no ApiVersion, so the request keeps the ApiRequestData default.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GetRecordingsV2Args = Dordenor.Video.Pvr.Messages.GetRecordingsV2Args;
using GetRecordingsV2Response = Dordenor.Video.Pvr.Messages.GetRecordingsV2Response;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PvrV2ApiService : DordenorApiService, IPvrV2ApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        private readonly string serviceCodename = "Pvr";

        public PvrV2ApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<GetRecordingsV2Response>> GetRecordingsAsync(GetRecordingsV2Args args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // The token for this args type goes into TokenValue.
            args.TokenValue = tokenManager.Token;

            return httpClientService.DoGetAsync<GetRecordingsV2Args, GetRecordingsV2Response>(
                    new ApiRequestData<GetRecordingsV2Args>($@"{serviceCodename}/GetRecordings", args)
                    {
                        SerializerFuncs = new Dictionary<Type, Func<string, object, string>>
                        {
                            { typeof(int[]), (str, obj) =>
                                {
                                    // The type test runs first, so a null value or a value that is
                                    // not an array skips the name comparison.
                                    if (obj is int[] array && str == nameof(GetRecordingsV2Args.ProgramIds))
                                    {
                                        // For example, ids {7, 9} serialize as "ProgramIds=7,9";
                                        // any other int[] property gets an empty string.
                                        return $"{nameof(GetRecordingsV2Args.ProgramIds)}={string.Join(",",array)}";
                                    }

                                    return string.Empty;
                                }
                            }
                        }
                    }
            );
        }
    }
}
