/*
 * Maps each tile id to a Realm DTO class by the id's prefix or an explicit type, and looks stored
 * tiles up by primary key through a generic Realm.Find closed over that class at run time. Syncs
 * follow one pattern: read the Realm to decide what is needed, close it before calling the API,
 * then write the answer in a single transaction inside the response handler's callback. Store is
 * the one path that turns server JSON into DTOs, and the tile, continue-watching, recording and
 * series syncs all end in it. Lookups return a RealmItemPair so the live Realm objects stay
 * readable until the caller disposes the Realm it was handed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Abstractions.Utils;
using TilesGetTilesV2Args = Dordenor.Belberel.Tiles.Messages.GetTilesV2Args;
using TilesBaseTileArgs = Dordenor.Belberel.Tiles.Messages.BaseTileArgs;
using TilesGetSeriesDetailsArgs = Dordenor.Belberel.Tiles.Messages.GetSeriesDetailsArgs;
using TilesGetCategoriesArgs = Dordenor.Belberel.Tiles.Messages.GetCategoriesArgs;
using GetRecommendationTilesArgs = Dordenor.Belberel.Tiles.Messages.GetRecommendationTilesArgs;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// Keeps whole tiles in the tiles Realm (<see cref="ITilesDtoDb"/>), one stored object per tile id, of the
    /// DTO class of its type ("vod", "chn", "prg", "ser", "ssn", "col"). A sync asks the tiles API only for
    /// tiles the Realm lacks — or, with forceCheckFingerprint, whose stored fingerprint differs from the one
    /// the caller names — and stores (replaces) what comes back. Tiles of other types are not stored.
    /// The DTOs are filled by name from the tiles as the server wrote them (<see cref="TilesDtoApiService"/>). Recording, category, filter and recommendation calls go to the managers and
    /// API services that own them.
    /// </summary>
    public class TilesDtoRepository : ITilesDtoRepository
    {
        /// <summary>
        /// Case-insensitive, so a type "VOD" or an id "Vod.3" picks the same class; a key absent
        /// here makes DtoTypeOf return null, and every store and lookup then skips that tile.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, Type> DtoTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            ["vod"] = typeof(VellaTixVodTileDto),
            ["chn"] = typeof(VellaTixChannelTileDto),
            ["prg"] = typeof(VellaTixProgramTileDto),
            ["ser"] = typeof(SeriesTileDto),
            ["ssn"] = typeof(SeasonTileDto),
            ["col"] = typeof(CollectionTileDto),
        };

        /// <summary>
        /// The generic Realm.Find overload taking a string key; Find closes it over the DTO class
        /// at run time because the class is known only from the id or type.
        /// </summary>
        private static readonly MethodInfo FindMethod = typeof(Realm).GetMethod(nameof(Realm.Find), new[] { typeof(string) });

        private readonly ITilesDtoDb tilesDtoDb;
        private readonly ITilesApiService tilesApiService;
        private readonly TilesDtoApiService tilesDtoApiService;
        private readonly IRecommendationApiService recommendationApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITokenManager tokenManager;
        private readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;
        private readonly ILocalPvrRecordingsManager localPvrRecordingsManager;
        private readonly IContinueContentsManager continueContentsManager;
        private readonly JsonSerializer serializer;

        public TilesDtoRepository(ITilesDtoDb tilesDtoDb, ITilesApiService tilesApiService, TilesDtoApiService tilesDtoApiService, IRecommendationApiService recommendationApiService,
            IResponseHandler responseHandler, ITokenManager tokenManager, INetworkPvrRecordingsManager networkPvrRecordingsManager,
            ILocalPvrRecordingsManager localPvrRecordingsManager, IContinueContentsManager continueContentsManager,
            StandardJsonSerializerSettings jsonSettings)
        {
            this.tilesDtoDb = tilesDtoDb;
            this.tilesApiService = tilesApiService;
            this.tilesDtoApiService = tilesDtoApiService;
            this.recommendationApiService = recommendationApiService;
            this.responseHandler = responseHandler;
            this.tokenManager = tokenManager;
            this.networkPvrRecordingsManager = networkPvrRecordingsManager;
            this.localPvrRecordingsManager = localPvrRecordingsManager;
            this.continueContentsManager = continueContentsManager;
            serializer = JsonSerializer.Create(jsonSettings);
            // The copied settings are then overridden: no $type names are written or read, JSON
            // nulls leave a DTO property at its default when populating and are left out when
            // serializing (so FilterId keys omit them), and server fields with no matching
            // property are skipped instead of failing the populate.
            serializer.TypeNameHandling = TypeNameHandling.None;
            serializer.NullValueHandling = NullValueHandling.Ignore;
            serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
        }

        /// <summary>The tile type is the part of the id before the first dot ("vod.12" is a "vod").</summary>
        public static string TypeOfId(string tileId)
        {
            // A null id gives -1 and an id starting with a dot gives 0; both, like an id with no
            // dot at all, return the empty string, which no DtoTypes key matches.
            var dot = tileId?.IndexOf('.') ?? -1;
            return dot > 0 ? tileId.Substring(0, dot) : string.Empty;
        }

        private static Type DtoTypeOf(string id, string type)
        {
            // A non-empty type wins over the id's prefix: id "vod.1" with type "chn" resolves to
            // the channel DTO; an unknown key leaves dtoType null.
            DtoTypes.TryGetValue(string.IsNullOrEmpty(type) ? TypeOfId(id) : type, out var dtoType);
            return dtoType;
        }

        private static RealmObject Find(Realm realm, string id, string type = null)
        {
            var dtoType = DtoTypeOf(id, type);
            // Null for an unknown type or an empty id, else the stored object with that primary
            // key or null if there is none; a found object is a live object of this realm.
            return dtoType == null || string.IsNullOrEmpty(id) ? null : (RealmObject)FindMethod.MakeGenericMethod(dtoType).Invoke(realm, new object[] { id });
        }

        /// <summary>A message copied by name into its twin type (the VellaTix.Sdk.Abstractions and contract copies of one message).</summary>
        private T Convert<T>(object source) => source == null ? default : JObject.FromObject(source, serializer).ToObject<T>(serializer);

        /// <summary>
        /// The interface's value comes first; if the DTO doesn't implement the interface, or its
        /// value is null, a public Fingerprint property found by reflection is used, giving null
        /// when there is none or it isn't a string.
        /// </summary>
        private static string FingerprintOf(RealmObject dto) => (dto as IBaseTileDto)?.Fingerprint
            ?? dto?.GetType().GetProperty(nameof(IBaseTileDto.Fingerprint))?.GetValue(dto) as string;

        public async Task SyncTilesAsync(IList<BaseTileArgs> requestedTilesArgs, bool forceCheckFingerprint = false, CancellationToken cancellationToken = default)
        {
            // With nothing requested, no Realm is opened and no request is sent.
            if (requestedTilesArgs == null || requestedTilesArgs.Count == 0)
                return;

            List<BaseTileArgs> missing;
            // The Realm is disposed before the network call, so no Realm instance is held across
            // the await.
            using (var realm = tilesDtoDb.GetRealm())
            {
                // Null args, empty ids and unknown types drop out first; duplicates of an id keep
                // the first occurrence, whose Type and Fingerprint then decide. Example: [vod.1,
                // vod.1, abc.2, chn.3 already stored] leaves only vod.1 to fetch.
                missing = requestedTilesArgs
                    .Where(a => a != null && !string.IsNullOrEmpty(a.Id) && DtoTypeOf(a.Id, a.Type) != null)
                    .GroupBy(a => a.Id).Select(g => g.First())
                    .Where(a =>
                    {
                        var stored = Find(realm, a.Id, a.Type);
                        // A stored tile is fetched again only when forceCheckFingerprint is set
                        // and the caller's fingerprint is non-empty and unequal to the stored one;
                        // an empty caller fingerprint never triggers a refetch.
                        return stored == null
                            || (forceCheckFingerprint && !string.IsNullOrEmpty(a.Fingerprint) && a.Fingerprint != FingerprintOf(stored));
                    })
                    .ToList();
            }
            if (missing.Count == 0)
                return;

            // Cancellation is checked only here, after the Realm check, and is then passed on to
            // the request.
            cancellationToken.ThrowIfCancellationRequested();
            // Only ids are sent; the type and fingerprint used for the decision above are not part
            // of the request.
            var response = await tilesDtoApiService.GetTilesAsync(new TilesGetTilesV2Args
            {
                RequestedTiles = missing.Select(a => new TilesBaseTileArgs { Id = a.Id }).ToList(),
            }, cancellationToken).ConfigureAwait(false);

            // The answered tiles are written by Store inside the handler's callback; tiles the
            // server leaves out simply stay absent.
            await responseHandler.HandleAsync(response, () => Store(response.ApiResponse.Tiles)).ConfigureAwait(false);
        }

        /// <summary>Stores tiles (as the server wrote them) as DTOs, replacing stored ones; returns how many were stored.</summary>
        public int Store(IEnumerable<JObject> tiles)
        {
            var dtos = new List<RealmObject>();
            // Every DTO is built and populated before any Realm is opened, so the write
            // transaction does no JSON work.
            foreach (var json in tiles ?? Enumerable.Empty<JObject>())
            {
                if (json == null)
                    continue;
                // The id and type are read from the "Id" and "Type" fields as written; a missing
                // "Type" falls back to the id's prefix.
                var id = (string)json["Id"];
                var dtoType = DtoTypeOf(id, (string)json["Type"]);
                if (dtoType == null)
                    continue;
                // Activator.CreateInstance needs each DTO class to have a public parameterless
                // constructor.
                var dto = (RealmObject)Activator.CreateInstance(dtoType);
                // Populate copies fields by property name onto the new object, following the
                // serializer settings made in the constructor.
                using (var reader = json.CreateReader())
                    serializer.Populate(reader, dto);
                dtos.Add(dto);
            }
            // When nothing is storable, no Realm is opened and 0 is returned.
            if (dtos.Count == 0)
                return 0;

            using (var realm = tilesDtoDb.GetRealm())
            {
                // One transaction covers all tiles; update: true replaces an object with the same
                // primary key, so of two tiles with one id the later wins, though both are counted
                // in the returned number.
                realm.Write(() =>
                {
                    foreach (var dto in dtos)
                        realm.Add(dto, update: true);
                });
            }
            return dtos.Count;
        }

        public RealmItemPair<IList<RealmObject>> FindTilesFromDb(IList<BaseTileArgs> tileArgs, Realm dtoRealm = null)
        {
            var realm = dtoRealm ?? tilesDtoDb.GetRealm();
            // Null args and tiles that are missing or of unknown type are dropped, so the list can
            // be shorter than tileArgs; the remaining tiles keep tileArgs' order.
            IList<RealmObject> found = (tileArgs ?? new List<BaseTileArgs>())
                .Where(a => a != null)
                .Select(a => Find(realm, a.Id, a.Type))
                .Where(t => t != null)
                .ToList();
            // A Realm the caller passed stays the caller's to dispose.
            return new RealmItemPair<IList<RealmObject>>(dtoRealm == null ? realm : null, found);
        }

        public RealmItemPair<RealmObject> FindTileFromDb(string tileId, Realm realm = null)
        {
            var used = realm ?? tilesDtoDb.GetRealm();
            // The type comes from the id's prefix only; a Realm opened here is handed back in the
            // pair.
            return new RealmItemPair<RealmObject>(realm == null ? used : null, Find(used, tileId));
        }

        public async Task SyncContinueContentsAsync(IList<int> contentsIds = null)
        {
            // Null ids ask the manager for everything; a list asks for those ids with watched
            // entries included.
            var contents = contentsIds == null
                ? await continueContentsManager.GetContinueContentsAsync(null, null).ConfigureAwait(false)
                : await continueContentsManager.GetContinueContentsAsync(contentsIds, includeWatched: true).ConfigureAwait(false);
            // Kept under the tile id (the live data's assets take their resume point from it, the continue-watching page
            // lists it): the full list replaces the stored one, a list of ids the entries of those ids.
            using (var realm = tilesDtoDb.GetRealm())
                realm.Write(() =>
                {
                    // A single object under a fixed primary key, created on first use inside the
                    // same transaction.
                    var dto = realm.Find<GetContinueContentsDto>(GetContinueContentsDto.PrimaryKeyId) ?? realm.Add(new GetContinueContentsDto());
                    // contentsIds?.Contains(...) != false is true for every entry when contentsIds
                    // is null, so all are removed; with ids [5], only entries whose ContentId is 5
                    // go. The keys are copied with ToList because the dictionary can't change
                    // while it is being enumerated.
                    foreach (var key in dto.ContinueDictionary.Where(p => contentsIds?.Contains(p.Value.ContentId) != false).Select(p => p.Key).ToList())
                        dto.ContinueDictionary.Remove(key);
                    // Entries without a DenormalizedId can't be keyed and are skipped; each kept
                    // one is copied by name into a ContinueResult.
                    foreach (var content in contents.Values.Where(c => !string.IsNullOrEmpty(c.DenormalizedId)))
                        dto.ContinueDictionary[content.DenormalizedId] = Convert<ContinueResult>(content);
                });
            // The same entries' tiles are then synced, typed by id prefix; SyncTilesAsync fetches
            // only those not stored yet.
            var args = contents?.Values.Where(c => c != null && !string.IsNullOrEmpty(c.DenormalizedId)).Select(c => new BaseTileArgs(c.DenormalizedId, TypeOfId(c.DenormalizedId))).ToList();
            if (args?.Count > 0)
                await SyncTilesAsync(args).ConfigureAwait(false);
        }

        /// <summary>
        /// Reloads the recordings and stores the network ones as the recordings page reads them: one
        /// <see cref="GetRecordingsDto"/> holding each recording under its asset id ("prg.42.7"), and
        /// the programme's tile stored again under that id.
        /// </summary>
        public async Task SyncRecordingsAsync()
        {
            // Both managers reload at once and both are awaited, so a failure in either ends this
            // method before anything is stored; only the network recordings are used after this.
            var network = networkPvrRecordingsManager.GetRecordingsDataAsync(forceReload: true);
            await Task.WhenAll(network, localPvrRecordingsManager.GetRecordingsDataAsync(forceReload: true)).ConfigureAwait(false);

            // Result doesn't block here because the task has already completed; each value is
            // copied by name into a RecordingResult.
            var recordings = network.Result.Values.Select(Convert<GetRecordingsResponse.RecordingResult>).ToList();
            var tiles = new List<JObject>();
            if (recordings.Count > 0)
            {
                // One programme tile is requested per recording, as "prg." plus its ProgramId; two
                // recordings of one programme ask for the same id twice.
                var response = await tilesDtoApiService.GetTilesAsync(new TilesGetTilesV2Args
                {
                    RequestedTiles = recordings.Select(r => new TilesBaseTileArgs { Id = $"prg.{r.ProgramId}" }).ToList(),
                }).ConfigureAwait(false);
                var answered = response.ApiResponse?.Tiles ?? new List<JObject>();
                foreach (var recording in recordings)
                {
                    // The answered tile is cloned before its Id is changed, so two recordings of
                    // one programme each get their own copy instead of sharing and renaming one
                    // object.
                    var tile = (JObject)answered.FirstOrDefault(t => (string)t?["Id"] == $"prg.{recording.ProgramId}")?.DeepClone();
                    if (tile == null)
                        continue;
                    // The tile is stored under the recording's generated id, the same key the
                    // dictionary below uses.
                    tile["Id"] = IdUtils.GenerateId(recording);
                    tiles.Add(tile);
                }
            }
            // A recording whose programme tile wasn't answered gets no tile but still enters the
            // dictionary below; an empty list stores nothing.
            Store(tiles);

            using var realm = tilesDtoDb.GetRealm();
            realm.Write(() =>
            {
                var dto = realm.Find<GetRecordingsDto>(GetRecordingsDto.PrimaryKeyId) ?? realm.Add(new GetRecordingsDto());
                // The dictionary is cleared and refilled, so recordings the server no longer lists
                // disappear; a recording sharing a generated id with another overwrites it.
                dto.RecordingsDictionary.Clear();
                foreach (var recording in recordings)
                    dto.RecordingsDictionary[IdUtils.GenerateId(recording)] = recording;
            });
        }

        public async Task<string> SyncFilterTilesAsync(FilterTilesV2Args args)
        {
            var response = await tilesApiService.FilterTilesAsync(args).ConfigureAwait(false);
            // Stays null, and null is returned, unless the response handler runs the callback.
            string id = null;
            await responseHandler.HandleAsync(response, () =>
            {
                id = FilterId(args);
                using (var realm = tilesDtoDb.GetRealm())
                {
                    realm.Write(() =>
                    {
                        // Keyed by FilterId, so a later result of the same filter replaces the
                        // earlier one; a null tile list stores an empty one.
                        var dto = new FilterTilesDto { Id = id, Pagination = response.ApiResponse.Pagination };
                        foreach (var tile in response.ApiResponse.Tiles ?? new List<PurchasedTileResult>())
                            dto.Tiles.Add(tile);
                        realm.Add(dto, update: true);
                    });
                }
            }).ConfigureAwait(false);
            return id;
        }

        /// <summary>The stored filter result's key: the filter's arguments without the user's token.</summary>
        public string FilterId(FilterTilesV2Args args)
        {
            // Serialized with the repository's serializer, so null arguments are left out of the
            // key, and properties come out in a fixed order, so equal arguments give equal keys.
            var json = JObject.FromObject(args, serializer);
            // Both token names are dropped, so the same filter maps to the same stored result
            // whatever token it was sent with.
            json.Remove("UserToken");
            json.Remove("Token");
            return "filter." + json.ToString(Formatting.None);
        }

        public async Task<IList<TileCategory>> DownloadCategoriesAsync(GetCategoriesArgs args)
        {
            // The args are copied by name into the tiles API's own GetCategoriesArgs.
            var tilesArgs = JObject.FromObject(args, serializer).ToObject<TilesGetCategoriesArgs>(serializer);
            var response = await tilesApiService.GetCategoriesAsync(tilesArgs).ConfigureAwait(false);
            IList<TileCategory> result = new List<TileCategory>();
            await responseHandler.HandleAsync(response, () =>
            {
                // Each category is copied by name into a TileCategory; a null list, or a response
                // whose callback doesn't run, gives an empty result.
                result = (response.ApiResponse.Categories ?? Enumerable.Empty<object>()).Cast<object>()
                    .Select(Convert<TileCategory>).ToList();
            }).ConfigureAwait(false);
            return result;
        }

        public async Task<IList<AdvancedFilterResponse>> DownloadAdvancedFiltersAsync(GetFilterArgs args)
        {
            var response = await tilesApiService.GetAdvancedFiltersAsync(args).ConfigureAwait(false);
            IList<AdvancedFilterResponse> result = new List<AdvancedFilterResponse>();
            await responseHandler.HandleAsync(response, () =>
            {
                // Returned as the server sent them; null becomes an empty list.
                result = response.ApiResponse.AdvancedFilters?.ToList() ?? new List<AdvancedFilterResponse>();
            }).ConfigureAwait(false);
            return result;
        }

        public async Task<IList<BaseTileArgs>> DownloadRecommendationTileIdsAsync(string tileId, string toplistCodename)
        {
            var response = await recommendationApiService.GetRecommendationTileIdsAsync(new GetRecommendationTilesArgs
            {
                TileId = tileId,
                ToplistCodename = toplistCodename,
                Token = tokenManager.Token,
            }).ConfigureAwait(false);
            IList<BaseTileArgs> result = new List<BaseTileArgs>();
            await responseHandler.HandleAsync(response, () =>
            {
                // Sorted ascending by OrderNumber; OrderBy is stable, so ties keep the server's
                // order. A null list, or a callback that doesn't run, yields an empty list.
                result = (response.ApiResponse.TilesIds ?? Array.Empty<Dordenor.Belberel.Tiles.Messages.RecommendationTileResult>())
                    .OrderBy(t => t.OrderNumber)
                    .Select(t => new BaseTileArgs(t.Id, t.Type)).ToList();
            }).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// The identifier is copied by name into the contract's ExternalEntityIdentifier before the
        /// manager schedules it; the local and series variants below do the same.
        /// </summary>
        public Task<ScheduleRecordingResult> ScheduleRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId)
            => networkPvrRecordingsManager.ScheduleRecordingAsync(Convert<Dordenor.Common.ExternalEntityIdentifier>(recordingExternalEntityId));

        public Task<ScheduleRecordingResult> ScheduleLocalRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId, bool forceSchedule)
            => localPvrRecordingsManager.ScheduleRecordingAsync(Convert<Dordenor.Common.ExternalEntityIdentifier>(recordingExternalEntityId), forceSchedule);

        public Task<ScheduleSeriesRecordingResult> ScheduleSeriesRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId)
            => networkPvrRecordingsManager.ScheduleSeriesRecordingAsync(Convert<Dordenor.Common.ExternalEntityIdentifier>(recordingExternalEntityId));

        /// <summary>(removed, recording id). The recordings are stored again as the server now holds them.</summary>
        public async Task<(bool, int)> RemoveRecordingAsync(int recordingId)
        {
            var removed = await networkPvrRecordingsManager.RemoveRecordingAsync(recordingId).ConfigureAwait(false);
            // Recordings are synced again only after a successful removal; a failed removal leaves
            // the stored data as it was.
            if (removed)
                await SyncRecordingsAsync().ConfigureAwait(false);
            return (removed, recordingId);
        }

        /// <summary>(removed, recording id).</summary>
        public async Task<(bool, int)> RemoveLocalRecordingAsync(int recordingId)
            => (await localPvrRecordingsManager.RemoveRecordingAsync(recordingId).ConfigureAwait(false), recordingId);

        /// <summary>A removed order's recordings are stored again as the server now holds them.</summary>
        public async Task<bool> RemoveRecordingSeriesAsync(int recordingOrderId, DeleteRelatedRecording deleteRecordingType)
        {
            // The enum is converted by its numeric value, so both DeleteRelatedRecording enums
            // must keep the same numbers for the same choices.
            var removed = await networkPvrRecordingsManager.RemoveRecordingSeriesAsync(recordingOrderId, (Dordenor.Video.Pvr.Messages.DeleteRelatedRecording)(int)deleteRecordingType).ConfigureAwait(false);
            if (removed)
                await SyncRecordingsAsync().ConfigureAwait(false);
            return removed;
        }

        /// <summary>
        /// Stores the series tile and the seasons (a <see cref="GetSeriesDetailsDto"/> under the
        /// id asked for), and returns the episodes (in the server's order), or the series itself when the answer
        /// lists none. With forceReload the stored tiles are replaced.
        /// </summary>
        public async Task<List<BaseTileArgs>> GetSeriesDetailsDtoAsync(string assetId, bool forceReload = false)
        {
            var response = await tilesDtoApiService.GetSeriesDetailsAsync(new TilesGetSeriesDetailsArgs { Id = assetId }).ConfigureAwait(false);
            var result = new List<BaseTileArgs>();
            await responseHandler.HandleAsync(response, () =>
            {
                var details = response.ApiResponse;
                // All groups' "Episodes" arrays are flattened in order; null groups, missing
                // arrays and non-object entries are skipped.
                var episodes = (details.EpisodeGroups ?? new List<JObject>())
                    .SelectMany(g => g?["Episodes"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                // The episodes here are short (no streams, media files or purchase options): their
                // whole tiles come with the asset sync of the ids returned below.
                var tiles = new List<JObject>();
                if (details.Series != null)
                    tiles.Add(details.Series);
                // Without forceReload, an already stored series tile is kept as it is and only an
                // absent one is stored; with it, Store replaces the stored tile.
                if (!forceReload)
                {
                    using var realm = tilesDtoDb.GetRealm();
                    // The Realm is disposed when this if block ends, before Store opens its own.
                    tiles = tiles.Where(t => Find(realm, (string)t["Id"], (string)t["Type"]) == null).ToList();
                }
                Store(tiles);
                using (var realm = tilesDtoDb.GetRealm())
                {
                    realm.Write(() =>
                    {
                        // Keyed by the asset id asked for, and replaced on every call whatever
                        // forceReload says.
                        var dto = new GetSeriesDetailsDto { Id = assetId, EpisodeIdToPlay = (string)details.EpisodeToPlay?["Id"], SelectedSeasonId = details.SelectedSeasonId };
                        // Each group is converted as a whole with the repository's serializer.
                        foreach (var group in details.EpisodeGroups ?? new List<JObject>())
                            dto.EpisodeGroups.Add(group.ToObject<EpisodeGroupDto>(serializer));
                        realm.Add(dto, update: true);
                    });
                }
                // Example: an answer with no episodes for asset "ser.9" gives [("ser.9", "ser")];
                // otherwise the episodes give their own ids and types, in the flattened order.
                result = episodes.Count > 0
                    ? episodes.Select(j => new BaseTileArgs((string)j["Id"], (string)j["Type"])).ToList()
                    : new List<BaseTileArgs> { new BaseTileArgs(assetId, TypeOfId(assetId)) };
            }).ConfigureAwait(false);
            return result;
        }
    }
}
