/*
 * Wraps the tile, series, episode, category and filter endpoints of a remote service behind
 * task-returning methods that build an ApiRequestData and pass it to the inherited
 * httpClientService. Most methods first check cancellation and stamp the caller's argument object
 * with the device platform codename and, for some calls, the current user token. Each request path
 * joins the "Tile" prefix with an action name, and some calls set ApiVersion to "v2/".
 * FilterTilesAsync and GetCategoriesAsync also supply per-type functions that turn list properties
 * into query-string fragments. GetCategoriesSerializerSettings configures JSON handling for the
 * categories request.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Portable;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Tiles;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using GetTilesArgs = Dordenor.Belberel.Tiles.Messages.GetTilesArgs;
using GetTilesResponse = Dordenor.Belberel.Tiles.Messages.GetTilesResponse;
using GetTilesV2Args = Dordenor.Belberel.Tiles.Messages.GetTilesV2Args;
using GetTilesV2Response = Dordenor.Belberel.Tiles.Messages.GetTilesV2Response;
using GetSeriesDetailsArgs = Dordenor.Belberel.Tiles.Messages.GetSeriesDetailsArgs;
using GetSeriesDetailsResponse = Dordenor.Belberel.Tiles.Messages.GetSeriesDetailsResponse;
using GetCategoriesArgs = Dordenor.Belberel.Tiles.Messages.GetCategoriesArgs;
using GetCategoriesResponse = Dordenor.Belberel.Tiles.Messages.GetCategoriesResponse;
using GetEpisodesToPlayForSeriesArgs = Dordenor.Belberel.Tiles.Contracts.Messages.GetEpisodesToPlayForSeriesArgs;
using GetEpisodesToPlayForSeriesResponse = Dordenor.Belberel.Tiles.Contracts.Messages.GetEpisodesToPlayForSeriesResponse;

namespace VellaTix.Sdk.Portable.Services.Implementations 
{ 
	/// <summary>
	/// Holds no per-request state: every call builds a fresh ApiRequestData from the injected
	/// platform, token manager and serializer settings.
	/// </summary>
	public class TilesApiService : DordenorApiService, ITilesApiService  
	{    
		private readonly IDevicePlatform devicePlatform;       
		/// <summary>
		/// Prefix shared by every endpoint path, so "Tile/GetTiles", "Tile/FilterTiles" and so on.
		/// </summary>
		private readonly string serviceCodename = "Tile";
		private readonly TilesJsonSerializerSettings tilesJsonSerializerSettings;  
		private readonly ITokenManager tokenManager;       
		/// <summary>
		/// The app settings and the Autofac lifetime scope go to the base class, which supplies
		/// httpClientService.
		/// </summary>
		public TilesApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, TilesJsonSerializerSettings tilesJsonSerializerSettings, Autofac.ILifetimeScope scope) : base(appSettings, scope) 
		{  
			this.devicePlatform = devicePlatform;              
			this.tilesJsonSerializerSettings = tilesJsonSerializerSettings;            
			this.tokenManager = tokenManager;          
		}  
		
        /// <summary>
        /// Posts to "Tile/FilterTiles" under the "v2/" version. It does not call
        /// ThrowIfCancellationRequested, and it sets neither CancellationToken nor
        /// JsonSerializerSettings on the request.
        /// </summary>
        public Task<ApiResponseWrapper<FilterTilesV2Response>> FilterTilesAsync(FilterTilesV2Args args, CancellationToken cancellationToken = default)
        {
            // Writes into the caller's args object, so the same instance shows the platform
            // codename and token after the call returns.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.UserToken = tokenManager.Token;
            return httpClientService.DoPostAsync<FilterTilesV2Args, FilterTilesV2Response>(
                new ApiRequestData<FilterTilesV2Args>(serviceCodename + "/FilterTiles", args)
                {
                    ApiVersion = "v2/",
                    SerializerFuncs = new Dictionary<Type, Func<string, object, string>>
                    {
                        [typeof(List<SortInfo>)] =
                            (propertyName, value) =>
                            {
                                // Each SerializerFuncs entry maps a property's runtime type to a
                                // function that takes the property name and value and returns a
                                // query fragment. An empty string results when nothing applies.
                                string result = string.Empty;
                                if (propertyName == "Sort")
                                {
                                    // Only the first sort entry is used. For [{Field="Name",
                                    // Direction=Desc}, …] the result is "sort=Name&desc=True",
                                    // because bool interpolation prints "True" or "False". An
                                    // empty list or a blank first Field yields an empty string.
                                    if (value is List<SortInfo> sortInfos && sortInfos.Count > 0 &&
                                        !string.IsNullOrEmpty(sortInfos[0].Field))
                                    {
                                        SortInfo top = sortInfos[0];
                                        result = $"sort={top.Field}&desc={top.Direction == SortDirection.Desc}";
                                    }
                                }

                                return result;
                            },
                        [typeof(List<string>)] =
                            (propertyName, value) =>
                            {
                                string resultSource = string.Empty;
                                if (value is List<string> stringList)
                                {
                                    // Null, empty and whitespace entries are dropped before
                                    // joining. For a property P holding ["a", " ", "b"] the
                                    // fragment is "P=a,b", and a list of only blanks yields an
                                    // empty string rather than "P=".
                                    stringList = stringList.Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
                                    if (stringList.Any())
                                    {
                                        resultSource = propertyName + "=" + string.Join(",", stringList);
                                    }
                                }

                                return resultSource;
                            },
                        [typeof(IEnumerable<AdvancedFilterInfo>)] = (propertyName, value) =>
                        {
                            string result = string.Empty;
                            if (propertyName == "AdvancedFilters")
                            {
                                // The whole filter collection becomes one JSON array inside a
                                // single AdvancedFilters parameter. It is written with
                                // System.Text.Json, not the Newtonsoft settings used elsewhere in
                                // this class. A null value, or a property with another name,
                                // yields an empty string.
                                var filters = value as IEnumerable<AdvancedFilterInfo>;
                                if (filters != null)
                                {
                                    result = $"AdvancedFilters={System.Text.Json.JsonSerializer.Serialize(filters)}";
                                }
                            }

                            return result;
                        }
                    },
                });
        }

        public Task<ApiResponseWrapper<GetSeriesDetailsResponse>> GetSeriesDetailsAsync(GetSeriesDetailsArgs args,  
			CancellationToken cancellationToken = default)          
		{   
			// Checks cancellation before anything else, so an already-cancelled token throws
			// OperationCanceledException before args is modified or any request is built.
			cancellationToken.ThrowIfCancellationRequested();              
			args.Token = tokenManager.Token;          
			args.PlatformCodename = devicePlatform.PlatformCodename;           
			// Passes the token to the request and uses the injected Tiles serializer settings for
			// the body and response.
			return httpClientService.DoPostAsync<GetSeriesDetailsArgs, GetSeriesDetailsResponse>(new ApiRequestData<GetSeriesDetailsArgs>(serviceCodename + "/GetSeriesDetails", args) { CancellationToken = cancellationToken, JsonSerializerSettings = tilesJsonSerializerSettings });       
		}  

		/// <summary>
		/// Follows the same pattern as GetSeriesDetailsAsync: stamp token and platform, then post.
		/// </summary>
		public Task<ApiResponseWrapper<GetEpisodesToPlayForSeriesResponse>> GetEpisodesToPlayForSeriesAsync(GetEpisodesToPlayForSeriesArgs args,              
			 CancellationToken cancellationToken = default)          
		{
			cancellationToken.ThrowIfCancellationRequested();           
			args.Token = tokenManager.Token;          
			args.PlatformCodename = devicePlatform.PlatformCodename;           
			return httpClientService.DoPostAsync<GetEpisodesToPlayForSeriesArgs, GetEpisodesToPlayForSeriesResponse>(new ApiRequestData<GetEpisodesToPlayForSeriesArgs>(serviceCodename + "/GetEpisodesToPlayForSeries", args) { CancellationToken = cancellationToken, JsonSerializerSettings = tilesJsonSerializerSettings });       
		}

		/// <summary>
		/// Stamps only the platform codename; no user token is set on these args.
		/// </summary>
		public Task<ApiResponseWrapper<GetTileResponse>> GetTileAsync(GetTileByIdArgs args,CancellationToken cancellationToken = default)          
		{              
			cancellationToken.ThrowIfCancellationRequested();          
			args.PlatformCodename = devicePlatform.PlatformCodename;           
			return httpClientService.DoPostAsync<GetTileByIdArgs, GetTileResponse>(new ApiRequestData<GetTileByIdArgs>(serviceCodename + "/GetTile", args) { CancellationToken = cancellationToken, JsonSerializerSettings = tilesJsonSerializerSettings });        
		}

		/// <summary>
		/// Sends args exactly as given. Neither platform nor token is stamped, so the caller must
		/// fill in whatever the endpoint needs.
		/// </summary>
		public Task<ApiResponseWrapper<GetTilesResponse>> GetTilesAsync(GetTilesArgs args,       
			CancellationToken cancellationToken = default   )          
		{               
			cancellationToken.ThrowIfCancellationRequested();          
			return httpClientService.DoPostAsync<GetTilesArgs, GetTilesResponse>(new ApiRequestData<GetTilesArgs>(serviceCodename + "/GetTiles", args) { CancellationToken = cancellationToken, JsonSerializerSettings = tilesJsonSerializerSettings });          
		} 
		
        /// <summary>
        /// Uses the same "Tile/GetTiles" path as GetTilesAsync. Only ApiVersion "v2/" and the V2
        /// message types tell the two apart.
        /// </summary>
        public Task<ApiResponseWrapper<GetTilesV2Response>> GetTilesV2Async(GetTilesV2Args args, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;
            return httpClientService.DoPostAsync<GetTilesV2Args, GetTilesV2Response>(new ApiRequestData<GetTilesV2Args>(serviceCodename + "/GetTiles", args) { ApiVersion = "v2/", CancellationToken = cancellationToken, JsonSerializerSettings = tilesJsonSerializerSettings });
        }

        /// <summary>
        /// Like GetTilesAsync, it sends args unchanged and reads back the same GetTilesResponse
        /// type.
        /// </summary>
        public Task<ApiResponseWrapper<GetTilesResponse>> GetTilesByOriginEntityId(GetTilesByOriginEntityIdArgs args, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return httpClientService.DoPostAsync<GetTilesByOriginEntityIdArgs, GetTilesResponse>(new ApiRequestData<GetTilesByOriginEntityIdArgs>(serviceCodename + "/GetTilesByOriginEntityId", args) { CancellationToken = cancellationToken, JsonSerializerSettings = tilesJsonSerializerSettings });
        }

        public Task<ApiResponseWrapper<GetCategoriesResponse>> GetCategoriesAsync(GetCategoriesArgs args,  
			CancellationToken cancellationToken = default
			)          
		{              
			cancellationToken.ThrowIfCancellationRequested();           
			args.PlatformCodename = devicePlatform.PlatformCodename;        
			// This is the only GET in the class, so list-valued arguments have to be flattened
			// into the query string through SerializerFuncs.
			return httpClientService.DoGetAsync<GetCategoriesArgs, GetCategoriesResponse>(
				new ApiRequestData<GetCategoriesArgs>(serviceCodename + "/GetCategories", args) 
				{ 
					CancellationToken = cancellationToken, 
					JsonSerializerSettings = new GetCategoriesSerializerSettings(),
                    SerializerFuncs = new Dictionary<Type, Func<string, object, string>>
                    {
                        [typeof(List<string>)] =
                            (propertyName, value) =>
                            {
                                string resultSource = string.Empty;
                                if (value is List<string> stringList)
                                {
                                    // Unlike the FilterTilesAsync version, entries are not
                                    // filtered. An empty list gives "P=" and blank entries stay,
                                    // so ["a", ""] gives "P=a,".
                                    resultSource = propertyName + "=" + string.Join(",", stringList);
                                }
                                return resultSource; 
                            }
                    }
				});          
		}

		/// <summary>
		/// Awaits the post instead of returning the task directly. It targets the v2
		/// "Tile/GetFilters" path and sets no JsonSerializerSettings.
		/// </summary>
		public async Task<ApiResponseWrapper<GetFiltersResponse>> GetAdvancedFiltersAsync(GetFilterArgs args, CancellationToken cancellationToken = default)
		{
			cancellationToken.ThrowIfCancellationRequested();
			args.PlatformCodename = devicePlatform.PlatformCodename;
			return await httpClientService
				.DoPostAsync<GetFilterArgs, GetFiltersResponse>(new ApiRequestData<GetFilterArgs>(serviceCodename + "/GetFilters", args)
				{
					CancellationToken = cancellationToken,
					ApiVersion = "v2/",
				});
		} 
	}

    /// <summary>
    /// Extends the standard settings for the categories call only.
    /// </summary>
    public class GetCategoriesSerializerSettings : StandardJsonSerializerSettings
    {
        public GetCategoriesSerializerSettings()
        {
            // Replaces the Converters collection with a single GetCategoriesConverter instead of
            // adding to it.
            Converters = new JsonConverter[] { new GetCategoriesConverter() };
            // TypeNameHandling.All makes Newtonsoft emit and honour "$type" metadata on every
            // object, so payloads read with these settings can choose their concrete types.
            TypeNameHandling = TypeNameHandling.All;
        }
    }
}
