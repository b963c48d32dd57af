/*
 * Fetches EPG channel tiles and Now-on-TV tiles from the API host in appSettings, always for the
 * "android-tv" platform. Channel tiles need two POSTs: FilterChannelTiles lists each channel's
 * tiles, and their identifying fields are reduced to BaseTileArgs. Those args are then sent to
 * v2/Tile/GetTiles for full tile data. Now-on-TV tiles need a single GET, whose query string is
 * built from a dictionary. The send helpers create a fresh HttpClient per call, stream the JSON
 * body into Newtonsoft and return default on any exception, so callers get null rather than an
 * error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Video.Epg.Messages;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Portable.Services.Implementations;
using Newtonsoft.Json;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    public class GetTilesV2ChannelResponse : ServiceResponse
    {
        /// <summary>
        /// The JSON property "ts" fills Tiles, and each element's JSON may name its concrete type
        /// (TypeNameHandling.All for items) while the list itself may not.
        /// </summary>
        [JsonProperty("ts", ItemTypeNameHandling = TypeNameHandling.All, TypeNameHandling = TypeNameHandling.None)]
        public List<EpgChannelTile> Tiles { get; set; }
        public Dictionary<string, UserTileInfo> UserInfo { get; set; }
    }

    public class RawContentManager
    {
        private readonly IAppSettings appSettings;
        private const string platformCodename = "android-tv";

        public RawContentManager(IAppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        public async Task<GetTilesV2ChannelResponse> FilterChannelTilesAsync()
        {
            // Asks for channels sorted ascending by weight, limited to those with a playable
            // stream and excluding hidden EPG channels.
            var args = new FilterChannelTilesArgs
            {
                PlatformCodename = platformCodename,
                SortDesc = false,
                SortOrder = ChannelSortOrderType.Weight,
                HasPlayableStream = true,
                IncludeHiddenEpgChannels = false
            };

            var output = default(GetTilesV2ChannelResponse);
            var response = await SendHttpPostRequest<FilterChannelTilesResponse, FilterChannelTilesArgs>("v1/EpgTile/FilterChannelTiles", args).ConfigureAwait(false);
            // Flattens the tiles of all channels into one request list, keeping only the four
            // fields GetTiles needs. A null response or null Channels leaves tiles null.
            var tiles = response?.Channels?.SelectMany(x => x.Tiles).Select(x => new BaseTileArgs
            {
                Codename = x.Codename,
                Id = x.Id,
                Type = x.Type,
                OriginEntityId = x.OriginEntityId
            }).ToList();
            // The second request is made only if at least one tile was found, so an empty channel
            // list costs one call.
            if (tiles != null && tiles.Any())
            {
                output = await GetTilesAsync<GetTilesV2ChannelResponse>(tiles).ConfigureAwait(false);
            }

            // Never returns null: a failed or skipped lookup yields a new response whose Tiles and
            // UserInfo are null.
            return output ?? new GetTilesV2ChannelResponse();
        }

        public async Task<FilterNowOnTvTilesResponse> FilterNowOnTvTilesAsync()
        {
            var endpoint = new Dictionary<string, string>
            {
                ["platformCodename"] = platformCodename
            };
            // Adds platformCodename=android-tv to any query already present on ApiHost.
            var url = HttpGetRequestUrl("v1/EpgTile/FilterNowOnTvTiles", endpoint);
            // May return null, because SendHttpGetRequest swallows every failure.
            return await SendHttpGetRequest<FilterNowOnTvTilesResponse>(url).ConfigureAwait(false);
        }

        private async Task<TOut> GetTilesAsync<TOut>(List<BaseTileArgs> baseTileArgsList) where TOut : ServiceResponse
        {
            var args = new GetTilesV2Args
            {
                PlatformCodename = platformCodename,
                RequestedTiles = baseTileArgsList
            };
            // Null when the request or deserialization fails.
            var response = await SendHttpPostRequest<TOut, GetTilesV2Args>($"v2/Tile/GetTiles", args).ConfigureAwait(false);

            return response;
        }

        private async Task<TOut> SendHttpPostRequest<TOut, TArgs>(string apiPath, TArgs args) where TOut : ServiceResponse
        {
            // A new HttpClient is created and disposed for every request.
            using var client = new HttpClient();
            var output = default(TOut);

            // Any exception from URL building, sending or JSON parsing is caught and discarded,
            // leaving output at default. The status code is never checked, so an error body is
            // deserialized like any other.
            try
            {
                var serializer = new ApiDataSerializer();
                var json = serializer.ToPost(args);

                // Setting Path replaces any path in ApiHost, while its scheme, host, port and
                // query are kept.
                var api = new UriBuilder(appSettings.ApiHost) { Path = apiPath };
                var url = api.ToString();

                using var stringContent = new StringContent(json, Encoding.UTF8, "application/json");

                using var requestMessage = new HttpRequestMessage(HttpMethod.Post, url) { Content = stringContent };

                using var responseMessage = await client.SendAsync(requestMessage).ConfigureAwait(false);

                await using var stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                output = DeserializeStream<TOut>(stream);
            }
            catch (Exception)
            {
            }

            return output;
        }

        private string HttpGetRequestUrl(string apiPath, Dictionary<string, string> queryParams)
        {
            var api = new UriBuilder(appSettings.ApiHost) { Path = apiPath };
            // Starts from the query already on ApiHost: those parameters are kept, same-named ones
            // are overwritten, and ToString URL-encodes the result.
            var parameters = HttpUtility.ParseQueryString(api.Query);

            foreach (var (name, value) in queryParams)
            {
                parameters[name] = value;
            }
            api.Query = parameters.ToString();

            return api.ToString();
        }

        /// <summary>
        /// GetStreamAsync throws on a non-success status, which the catch turns into a default
        /// result.
        /// </summary>
        private async Task<TOut> SendHttpGetRequest<TOut>(string url) where TOut : ServiceResponse
        {
            using var client = new HttpClient();
            var output = default(TOut);

            try
            {
                await using var stream = await client.GetStreamAsync(url).ConfigureAwait(false);
                output = DeserializeStream<TOut>(stream);
            }
            catch (Exception)
            {
            }

            return output;
        }

        /// <summary>
        /// Reads JSON directly from the response stream without buffering it into a string, using
        /// StandardJsonSerializerSettings.
        /// </summary>
        private TOut DeserializeStream<TOut>(Stream stream)
        {
            using var streamReader = new StreamReader(stream);
            using var jsonReader = new JsonTextReader(streamReader);

            var serializer = JsonSerializer.Create(new StandardJsonSerializerSettings());

            return serializer.Deserialize<TOut>(jsonReader);
        }
    }
}
