using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Services.Implementations;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Belberel.Vod.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Services;
using Belberel.Sdk.Abstractions.Services;

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class VodTileApiService : DordenorApiService, IVodTileApiService
    {
        #region Fields

        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;

        #endregion

        readonly string serviceCodename = "VodTile";

        #region Ctors

        public VodTileApiService(
            ILifetimeScope scope,
            AppSettings appSettings,
            IDevicePlatform devicePlatform,
            ITokenManager tokenManager
        ) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        #endregion

        #region IVodTileApiService

        public async Task<ApiResponseWrapper<GetVodTilesResponse>> FilterVodTilesAsync(FilterVodTilesArgs args)
        {
            // set context
            args.PlatformCodename = this.devicePlatform.PlatformCodename;
            args.UserToken = this.tokenManager.Token;

            return await this.httpClientService.DoGetAsync<FilterVodTilesArgs, GetVodTilesResponse>(

                new ApiRequestData<FilterVodTilesArgs>()
                {
                    ApiRequestArgs = args,
                    TargetUrl = $"{ this.serviceCodename }/FilterVodTiles",
                    SerializerFuncs = new Dictionary<Type, Func<string, object, string>>()
                    {
                        [typeof(List<SortInfo>)] = (propertyName, value) =>
                        {
                            string result = string.Empty;
                            if (propertyName == nameof(FilterTilesArgs.Sort) && value is List<SortInfo> sortFields)
                            {
                                if (sortFields != null && sortFields.Count > 0 && !string.IsNullOrEmpty(sortFields[0].Field))
                                {
                                    var field = sortFields[0];
                                    result = $"{nameof(FilterTilesArgs.Sort).ToLower()}={field.Field}&desc={field.Direction == SortDirection.Desc}";
                                }
                            }

                            return result;
                        }
                    }
                }
            );
        }

        #endregion
    }
}
