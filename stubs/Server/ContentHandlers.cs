// Part of the backend stand-in (see Program.cs): tiles, categories, filters, recommendations,
// search, EPG, pages, banners and CMS contents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class Api
    {
        // ---- wire shapes -------------------------------------------------------------------

        /// <summary>BaseTileResult: what lists of tile ids carry.</summary>
        private static object Base(Tile t) => new { t.Id, t.Type, OriginEntityId = t.OriginId, t.Codename };

        private object Category(string codename)
        {
            var c = store.Data["Categories"].AsArray().FirstOrDefault(x => (string)x["Codename"] == codename);
            return c == null ? null : new
            {
                Id = (int)c["Id"], Codename = codename, Name = (string)c["Name"], TypeName = (string)c["TypeCodename"], TypeCodename = (string)c["TypeCodename"],
                OrderNumber = (int)c["Id"], ParentCategoryCodename = (string)c["Parent"], ImageUrl = $"{store.Data["MediaHost"]}/img/category/{codename}.jpg",
            };
        }

        private object Product(JsonNode p) => new
        {
            Id = (int)p["Id"], Codename = (string)p["Codename"], Name = (string)p["Name"], Description = (string)p["Description"],
            Type = (int)p["ProductType"], ProductType = (int)p["ProductType"], IsForSale = true, HasTryAndBuy = false, MinimumPrice = (decimal)p["Price"],
            Prices = new[] { new { Price = (decimal)p["Price"], GrossValue = (decimal)p["Price"], Currency = (string)p["Currency"] } },
            CustomAttributes = new { ExternalId = (string)p["Codename"] },
        };

        private IEnumerable<JsonNode> Products(IEnumerable<string> codenames) =>
            store.Data["Products"].AsArray().Where(p => codenames.Contains((string)p["Codename"]));

        private object Images(Tile t, string role = "poster") => new[]
        {
            new { Role = role, Url = $"{store.Data["MediaHost"]}/img/{t.Type}/{t.Codename}.jpg", IsMain = true, Width = 600, Height = 900 },
        };

        /// <summary>The main file, then the title's extra videos (Videos: trailer, teaser, extra), each with its own address and picture.</summary>
        private object MediaFiles(Tile t) => t.StreamUrl == null ? Array.Empty<object>() : new object[]
        {
            new { Id = t.OriginId, MediaContentMediaFileId = t.OriginId, RoleCodename = "main", IsPaid = !t.IsFree, DurationSeconds = t.DurationSeconds > 0 ? t.DurationSeconds : (int?)null,
                  Formats = new[] { new { Id = t.OriginId, Url = t.StreamUrl, Type = 9, Protection = 0, MimeType = "application/dash+xml" } } },
        }.Concat(t.Videos.Select((v, i) => new
        {
            Id = t.OriginId * 100 + i + 1, MediaContentMediaFileId = t.OriginId * 100 + i + 1, RoleCodename = v.Role, v.Title, IsPaid = false,
            Image = new { Role = "photo", Url = $"{store.Data["MediaHost"]}/img/vod/{t.Codename}-{v.Role}-{i + 1}.jpg", Title = v.Title },
            Formats = new[] { new { Id = t.OriginId * 100 + i + 1, Url = $"{store.Data["MediaHost"]}/vod/{t.Codename}/{v.Role}-{i + 1}/manifest.mpd", Type = 9, Protection = 0, MimeType = "application/dash+xml" } },
        })).ToArray();

        private object Episode(Tile e, User user) => new
        {
            e.Id, e.Type, OriginEntityId = e.OriginId, e.Codename, e.Title, ShortDescription = e.Description, e.EpisodeNumber, e.SeasonNumber,
            e.DurationSeconds, PublishDate = new DateTimeOffset(e.Year, 1, 1, 0, 0, 0, TimeSpan.Zero),
            Image = new { Role = "poster", Url = $"{store.Data["MediaHost"]}/img/vod/{e.Codename}.jpg", IsMain = true },
            ProgressSeconds = Progress(user, e), ProgressPercent = Progress(user, e) * 100.0 / e.DurationSeconds,
            IsWatched = Progress(user, e) >= e.DurationSeconds * 0.95,
        };

        private static int Progress(User user, Tile t) => user != null && user.Progress.TryGetValue(t.Codename, out var s) ? s : 0;

        /// <summary>A whole tile under the client's long property names, with "Type" telling its kind.</summary>
        private JsonObject TileJson(Tile t)
        {
            var now = store.Now;
            var o = (JsonObject)ToNode(new
            {
                t.Id, t.Type, OriginEntityId = t.OriginId, t.Codename, Fingerprint = $"{t.Id}-1", t.Title, t.Description,
                ShortDescription = t.Description, Images = Images(t, t.Type == "chn" ? "logo" : "poster"),
                Categories = t.Categories.Select(Category).Where(c => c != null), ProductCodenames = t.Products,
                // A free title says so: free access (1: Free) and no products, and guests may play it.
                PurchaseOptions = t.FreeAccess ? new object[] { new { PlatformCodename = "android", FreeAccessType = 1, Products = Array.Empty<object>() } } : t.IsFree ? Array.Empty<object>() : new object[]
                {
                    new { PlatformCodename = "android", FreeAccessType = 0, Products = Products(t.Products).Select(Product),
                          MinimumPrice = Products(t.Products).Min(p => (decimal)p["Price"]), Currency = "EUR" },
                },
                GuestCanPlay = new[] { new { PlatformCodename = "android", IsEnabled = t.FreeAccess } },
                MediaFiles = MediaFiles(t), HasPlayableStream = Playable(t), PublishDate = EpochOr(t.Year), t.AgeRating, IsAdultContent = t.AgeRating >= 18,
            });
            switch (t.Type)
            {
                case "vod":
                    o["Year"] = t.Year; o["DurationSeconds"] = t.DurationSeconds; o["IsEpisode"] = t.Season != null;
                    // A title's chapters (PlayerChapters: codename -> [{ DisplayName, StartSeconds }]) mark its main file (type 9: Chapter).
                    if (store.Data["PlayerChapters"]?[t.Codename] is JsonArray chapters)
                        o["MediaFileTimeMarkers"] = ToNode(new[] { new { MediaFileRoleCodename = "main", MediaFileId = t.OriginId, TimeMarkers = chapters.Select(c => new { DisplayName = (string)c["DisplayName"], StartSeconds = (int)c["StartSeconds"], Type = 9 }) } });
                    if (t.Season != null)
                    {
                        o["EpisodeNumber"] = t.EpisodeNumber;
                        o["Season"] = ToNode(new { t.Season.Id, Title = t.Season.Title, t.Season.SeasonNumber, t.Season.Type, OriginEntityId = t.Season.OriginId, t.Season.Codename });
                        o["Series"] = ToNode(new { t.Series.Id, t.Series.Title, t.Series.Codename, t.Series.Type, OriginEntityId = t.Series.OriginId });
                        var siblings = t.Season.Children;
                        int i = siblings.IndexOf(t);
                        if (i > 0) o["PreviousEpisode"] = ToNode(Episode(siblings[i - 1], null));
                        if (i + 1 < siblings.Count) o["NextEpisode"] = ToNode(Episode(siblings[i + 1], null));
                    }
                    break;
                case "ser":
                    o["ProductionYears"] = t.Year.ToString();
                    o["Seasons"] = ToNode(t.Children.Select(s => new { s.Id, s.Title, s.SeasonNumber, s.Type, OriginEntityId = s.OriginId, s.Codename }));
                    var episodes = t.Children.SelectMany(s => s.Children).ToList();
                    o["FirstEpisode"] = ToNode(Episode(episodes.First(), null));
                    o["LastEpisode"] = ToNode(Episode(episodes.Last(), null));
                    break;
                case "ssn":
                    o["SeasonNumber"] = t.SeasonNumber;
                    o["Series"] = ToNode(new { t.Series.Id, t.Series.Title, t.Series.Codename, t.Series.Type, OriginEntityId = t.Series.OriginId });
                    break;
                case "chn":
                    o["IsCatchupEnabled"] = t.CatchupDays > 0; o["CatchupDays"] = t.CatchupDays; o["IsNpvrEnabled"] = t.Npvr; o["IsLocalPvrEnabled"] = false;
                    o["IsTimeshiftEnabled"] = true; o["TimeshiftSeconds"] = 7200; o["OrderNumber"] = t.OrderNumber; o["StbPosition"] = t.OrderNumber;
                    o["ChannelCategory"] = ToNode(Category(t.Categories.First())); o["ContentAccessType"] = 0;
                    break;
                case "prg":
                    var ch = t.Channel;
                    bool catchup = ch.CatchupDays > 0 && t.Stop <= now && t.Start >= now.AddDays(-ch.CatchupDays);
                    o["Start"] = t.Start; o["Stop"] = t.Stop; o["DurationSeconds"] = t.DurationSeconds;
                    o["IsLive"] = t.Start <= now && now < t.Stop; o["IsCatchupEnabled"] = catchup; o["HasPlayableStream"] = (bool)o["IsLive"] || catchup;
                    o["CatchupAvailableFrom"] = catchup ? t.Stop : null; o["CatchupAvailableTo"] = catchup ? t.Start.AddDays(ch.CatchupDays) : null;
                    o["IsNpvrEnabled"] = ch.Npvr && t.Stop > now; o["IsSeriesRecordingEnabled"] = ch.Npvr; o["IsLocalPvrEnabled"] = false;
                    o["IsTimeshiftEnabled"] = true; o["SeriesId"] = SeriesKey(t);
                    o["TileChannel"] = ToNode(new { ch.Codename, TileId = ch.Id, Id = ch.OriginId, ch.Title, LogoUrl = $"{store.Data["MediaHost"]}/img/chn/{ch.Codename}.jpg", ch.OrderNumber, IsPublished = true });
                    o["MediaFiles"] = ToNode(catchup ? MediaFiles(t) : Array.Empty<object>());
                    break;
            }
            return o;
        }

        /// <summary>A title plays when it has a stream, a series or season when one of its episodes does.</summary>
        private static bool Playable(Tile t) => t.StreamUrl != null || t.Children.Any(Playable);

        private static DateTimeOffset EpochOr(int year) => year > 0 ? new DateTimeOffset(year, 1, 1, 0, 0, 0, TimeSpan.Zero) : DateTimeOffset.UnixEpoch;
        private static string SeriesKey(Tile program) => $"{program.Channel.Codename}:{program.Title}";

        // ---- filtering, sorting ----------------------------------------------------------------

        private IEnumerable<Tile> FilterCatalogue(Call c)
        {
            var types = c.List("TileTypes");
            if (types.Count == 0) types = new List<string> { "vod", "ser" };
            var and = c.List("AndCategoryCodenames");
            var or = c.List("OrCategoryCodenames").Concat(c.List("OrCollectionCodenames")).ToList();
            var products = c.List("OrProductCodenames");
            var tiles = store.Catalogue.Where(t => types.Contains(t.Type) && !(t.Type == "vod" && t.Season != null))
                .Where(t => and.All(t.Categories.Contains))
                .Where(t => or.Count == 0 || or.Any(t.Categories.Contains) || or.Any(x => Toplist(x).Contains(t)))
                .Where(t => products.Count == 0 || products.Any(t.Products.Contains));
            // Purchased only: the titles of the products the caller owns (of the product type asked, if any).
            if (c.Bool("IsPurchased") == true)
            {
                var owned = c.OptionalUser == null ? new List<string>() : Owned(c.OptionalUser);
                var type = c.Int("ProductType");
                tiles = tiles.Where(t => Products(t.Products).Any(p => owned.Contains((string)p["Codename"]) && (type == null || (int)p["ProductType"] == type)));
            }
            return Sort(tiles, c);
        }

        private static IEnumerable<Tile> Sort(IEnumerable<Tile> tiles, Call c)
        {
            // Sort: [{Field, Direction}] in JSON (Direction 0/"Asc", 1/"Desc"); or Sort=Field&Desc=bool in a query.
            var sorts = c.Node("Sort") is JsonArray a
                ? a.OfType<JsonObject>().Select(s => ((string)s["Field"], s["Direction"]?.ToString() is "1" or "Desc")).ToList()
                : c.Str("Sort") is string f && f != "" ? new List<(string, bool)> { (f, c.Bool("Desc") == true) } : new List<(string, bool)>();
            IOrderedEnumerable<Tile> ordered = null;
            foreach (var (field, desc) in sorts)
            {
                Func<Tile, object> key = field?.ToLowerInvariant() switch
                {
                    "title" => t => t.Title,
                    "year" or "productionyear" or "publishdate" or "premieredate" => t => t.Year,
                    "duration" or "durationseconds" => t => t.DurationSeconds,
                    // Most watched: how many users have watched some of it.
                    "playcounts" => t => c.Store.Users.Count(u => u.Progress.ContainsKey(t.Codename)),
                    _ => t => t.OriginId,
                };
                ordered = ordered == null ? (desc ? tiles.OrderByDescending(key) : tiles.OrderBy(key))
                                          : (desc ? ordered.ThenByDescending(key) : ordered.ThenBy(key));
            }
            return ordered ?? tiles;
        }

        private List<Tile> Toplist(string codename) =>
            (store.Data["Toplists"][codename] as JsonArray)?.Select(x => store.Find((string)x)).Where(t => t != null).ToList() ?? new List<Tile>();

        private IEnumerable<Tile> ProgramsOf(Tile channel, DateTimeOffset from, DateTimeOffset to) =>
            store.Programs.Where(p => p.Channel == channel && p.Stop > from && p.Start < to);

        private List<Tile> ChannelsFor(IEnumerable<string> codenames)
        {
            var wanted = codenames.ToList();
            return store.Channels.Where(ch => wanted.Count == 0 || wanted.Contains(ch.Codename, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        private object SectionJson(JsonNode s, Call c, int page, int limit)
        {
            var type = (string)s["SectionType"];
            var user = c.OptionalUser;
            // A favourites section lists the user's favourites playlist.
            var tiles = s["Toplist"] != null ? Toplist((string)s["Toplist"])
                      : s["Category"] != null ? store.Catalogue.Where(t => t.Type != "ssn" && t.Season == null && t.Categories.Contains((string)s["Category"])).ToList()
                      : type == "Favourites" && user != null ? Playlist(user, "favourites").Select(store.Find).Where(t => t != null).ToList()
                      : new List<Tile>();
            var items = type == "ContinueWatching" && user != null ? ContinueList(user, true).ToList() : new List<object>();
            var (pageTiles, pagination) = Page(tiles, page, limit);
            return new
            {
                SectionType = type, SectionContentCodename = (string)s["Codename"], PortalName = (string)s["Name"],
                SectionTemplate = new { Name = (string)s["Name"], Size = "Medium", Type = (string)s["Template"] ?? "List", ImageRole = "Poster" },
                TilesIds = pageTiles.Select((t, i) => new { t.Id, t.Type, OriginEntityId = t.OriginId, t.Codename, OrderNumber = (page - 1) * limit + i + 1 }),
                Pagination = pagination, SlotCodename = (string)s["SlotCodename"], ToplistCodename = (string)s["Toplist"], Items = items,
                // A section drawn from a category says so (its see-all opens the category's collection page).
                AlgorithmParameters = s["Category"] != null ? new { CategoryCodename = (string)s["Category"] } : null,
            };
        }

        private IEnumerable<JsonNode> SectionsFor(string page, Call c) =>
            (store.Data["Pages"][page ?? ""] as JsonArray ?? new JsonArray())
                .Where(s => (string)s["Target"] != "Authenticated" || c.OptionalUser != null);

        private IEnumerable<JsonNode> CmsContents(Call c)
        {
            var categories = c.List("CategoryCodenames");
            var or = c.List("OrCategoryCodenames");
            var query = c.Str("Query");
            var contents = store.Data["Cms"].AsArray()
                .Where(x => categories.All(k => x["Categories"].AsArray().Any(y => (string)y == k)))
                .Where(x => or.Count == 0 || or.Any(k => x["Categories"].AsArray().Any(y => (string)y == k)))
                .Where(x => string.IsNullOrEmpty(query) || ((string)x["Title"]).Contains(query, StringComparison.OrdinalIgnoreCase));
            bool desc = c.Bool("Desc") == true;
            Func<JsonNode, object> key = c.Str("Sort") switch
            {
                "Title" or "1" => x => (string)x["Title"],
                "PublishDate" or "VersionDate" or "2" or "3" => x => (int)x["ContentId"],
                _ => x => (int)x["OrderNumber"],
            };
            return desc ? contents.OrderByDescending(key) : contents.OrderBy(key);
        }

        private object CmsContent(JsonNode x) => new
        {
            ContentId = (int)x["ContentId"], VersionId = 1, Codename = (string)x["Codename"], FriendlyName = (string)x["Codename"],
            Title = (string)x["Title"], Lead = (string)x["Lead"], Text = (string)x["Text"] ?? (string)x["Lead"], IsActivePageContent = true,
            ImageUrl = $"{store.Data["MediaHost"]}/img/cms/{(string)x["Codename"]}.jpg",
            IsPublishedPageContentVersion = true, PageContentType = 1,
            Categories = x["Categories"].AsArray().Select(k => new { Codename = (string)k, Name = (string)k }),
        };

        // ---- handlers --------------------------------------------------------------------------

        private void RegisterContent()
        {
            On("Tile/GetTiles", c =>
            {
                var ids = c.List("TilesIds");
                if (c.Node("RequestedTiles") is JsonArray requested) ids = requested.OfType<JsonObject>().Select(r => (string)r["Id"] ?? (string)r["Codename"]).ToList();
                var tiles = ids.Select(store.Find).Where(t => t != null).ToList();
                return new { Tiles = tiles.Select(TileJson), UserInfo = tiles.ToDictionary(t => t.Id, t => new Dictionary<string, object>()) };
            });
            On("Tile/FilterTiles", c =>
            {
                var (page, limit) = c.Paging();
                var (tiles, pagination) = Page(FilterCatalogue(c), page, limit);
                return new { Tiles = tiles.Select(t => new { t.Id, t.Type, OriginEntityId = t.OriginId, t.Codename, AvailableTo = (DateTimeOffset?)null }), Pagination = pagination };
            });
            On("Tile/GetCategories", c =>
            {
                var types = c.List("TileTypes");
                var categoryTypes = c.List("CategoryTypes");
                var used = store.Tiles.Where(t => t.Type != "prg" && (types.Count == 0 || types.Contains(t.Type))).SelectMany(t => t.Categories).ToHashSet();
                var categories = store.Data["Categories"].AsArray()
                    .Where(x => used.Contains((string)x["Codename"]) && (categoryTypes.Count == 0 || categoryTypes.Contains((string)x["TypeCodename"])))
                    .Select(x => Category((string)x["Codename"]));
                if (c.Bool("IsPurchased") == true) categories = Enumerable.Empty<object>();
                return new { Categories = categories };
            });
            On("Tile/GetRecommendationTiles", c =>
            {
                var (page, limit) = c.Paging();
                var seed = store.Find(c.Str("TileId"));
                var tiles = !string.IsNullOrEmpty(c.Str("ToplistCodename")) ? Toplist(c.Str("ToplistCodename"))
                          : seed != null ? store.Catalogue.Where(t => t != seed && t.Season == null && t.Type != "ssn" && t.Categories.Intersect(seed.Categories).Any()).ToList()
                          : new List<Tile>();
                if (c.Bool("SortDesc") == true) tiles.Reverse();
                var (items, pagination) = Page(tiles, page, limit);
                return new { TilesIds = items.Select((t, i) => new { t.Id, t.Type, OriginEntityId = t.OriginId, t.Codename, OrderNumber = (page - 1) * limit + i + 1 }), Pagination = pagination };
            });
            On("Tile/GetSeriesDetails", c =>
            {
                var series = store.Find(c.Str("Id")) ?? store.Find(c.Str("Codename"));
                if (series?.Type == "ssn") series = series.Series;
                if (series?.Type != "ser") throw new ApiError(2, "series_not_found");
                var user = c.OptionalUser;
                var next = NextEpisode(series, user);
                return new
                {
                    Series = TileJson(series),
                    EpisodeGroups = series.Children.Select(s => new
                    {
                        Title = s.Title, IsSeason = true, SeasonNumber = s.SeasonNumber, IsSelected = s == next.Season,
                        FirstEpisodeNumber = 1, LastEpisodeNumber = s.Children.Count, Episodes = s.Children.Select(e => Episode(e, user)),
                    }),
                    EpisodeToPlay = Episode(next, user), SelectedSeasonId = next.Season.Id,
                };
            });
            On("Tile/Search", c =>
            {
                var query = (c.Str("Query") ?? "").Trim();
                var user = c.OptionalUser;
                if (user != null && query.Length > 0) user.History.Insert(0, (store.Now, query));
                var now = store.Now;
                var found = query.Length == 0 ? new List<Tile>() : store.Tiles
                    .Where(t => t.Type != "ssn" && t.Type != "col" && t.Season == null && (t.Type != "prg" || (t.Stop > now && t.Start < now.AddDays(2))))
                    // Every word of the query, in any order, in the title or the description; a tag ("#drama", as the
                    // answer's Tags offer them) names a category.
                    .Where(t => query.Split(' ', StringSplitOptions.RemoveEmptyEntries).All(w => w.StartsWith('#') ? t.Categories.Contains(w.Substring(1), StringComparer.OrdinalIgnoreCase)
                        : t.Title.Contains(w, StringComparison.OrdinalIgnoreCase) || (t.Description ?? "").Contains(w, StringComparison.OrdinalIgnoreCase)))
                    .ToList();
                var names = new Dictionary<string, string> { ["chn"] = "Channels", ["prg"] = "TV programmes", ["vod"] = "Films", ["ser"] = "Series" };
                return new
                {
                    SearchGroups = found.GroupBy(t => t.Type).OrderBy(g => Array.IndexOf(names.Keys.ToArray(), g.Key)).Select(g => new
                    {
                        // The client finds the channels' row under "channels", the others under their tile type.
                        GroupCodename = g.Key == "chn" ? "channels" : g.Key, GroupDisplayName = names[g.Key], TilesCount = g.Count(),
                        Tiles = g.Select(t => new { t.Id, t.Type, OriginEntityId = t.OriginId, t.Codename, Highlight = t.Title }),
                    }),
                    Tags = found.SelectMany(t => t.Categories).Distinct(), IsFuzzySearch = false,
                };
            });

            // EPG
            On("EpgTile/FilterChannelTiles", c =>
            {
                var categories = c.List("OrChannelCategories");
                var channels = store.Channels.Where(ch => categories.Count == 0 || categories.Any(ch.Categories.Contains));
                channels = c.Str("SortOrder") is "Alphabetical" or "1" ? channels.OrderBy(ch => ch.Title) : channels.OrderBy(ch => ch.OrderNumber);
                if (c.Bool("SortDesc") == true) channels = channels.Reverse();
                bool byCategory = c.Str("GroupBy") is "Category" or "ChannelCategory" or "1";
                var groups = byCategory
                    ? channels.GroupBy(ch => ch.Categories.First()).Select(g => new { GroupName = (string)store.Data["Categories"].AsArray().First(x => (string)x["Codename"] == g.Key)["Name"], GroupCodename = g.Key, Tiles = g.Select(Base) })
                    : new[] { new { GroupName = "All", GroupCodename = "all", Tiles = channels.Select(Base) } };
                return new { Channels = groups };
            });
            On("EpgTile/FilterProgramTiles", c =>
            {
                var from = c.Date("From") ?? store.Now;
                var to = c.Date("To") ?? from.AddDays(1);
                int? perChannel = c.Int("ProgramsLimit");
                bool desc = c.Bool("SortDesc") == true;
                Func<Tile, DateTimeOffset> key = c.Str("SortOrder") is "StopDate" or "1" ? p => p.Stop : p => p.Start;
                return new
                {
                    Programs = ChannelsFor(c.List("OrChannelCodenames")).ToDictionary(ch => ch.Codename, ch =>
                    {
                        var list = desc ? ProgramsOf(ch, from, to).OrderByDescending(key) : ProgramsOf(ch, from, to).OrderBy(key);
                        return (perChannel > 0 ? list.Take(perChannel.Value) : list).Select(p => new { From = p.Start, To = p.Stop, p.Id, p.Type, OriginEntityId = p.OriginId, p.Codename });
                    }),
                };
            });
            On("EpgTile/GetAvailableDays", c => new { From = store.EpgFrom, To = store.EpgTo });
            On("EpgTile/FilterNowOnTvTiles", c =>
            {
                var now = store.Now;
                return new
                {
                    Channels = store.Channels.Select(ch => new
                    {
                        ch.Id, ch.Type, OriginEntityId = ch.OriginId, ch.Codename,
                        Programs = store.Programs.Where(p => p.Channel == ch && p.Stop > now).OrderBy(p => p.Start).Take(2)
                            .Select(p => new { From = p.Start, To = p.Stop, p.Id, p.Type, OriginEntityId = p.OriginId, p.Codename }),
                    }),
                };
            });

            // Pages, banners, CMS
            On("VellaTixPage/GetPageContent", c =>
            {
                var codename = c.Str("PageCodename");
                if (store.Data["Pages"][codename ?? ""] == null) throw new ApiError(2, "page_not_found");
                var (page, limit) = c.Paging(50);
                var (sections, pagination) = Page(SectionsFor(codename, c), page, limit);
                return new { SectionContents = sections.Select(s => SectionJson(s, c, 1, 20)), Pagination = pagination };
            });
            On("VellaTixPage/GetSectionContent", c =>
            {
                var codename = c.Str("SectionCodename");
                var section = store.Data["Pages"].AsObject().SelectMany(p => p.Value.AsArray()).FirstOrDefault(s => (string)s["Codename"] == codename);
                if (section == null) throw new ApiError(2, "section_not_found");
                var (page, limit) = c.Paging(1);
                return new { SectionContent = SectionJson(section, c, page, limit) };
            });
            On("VellaTixBanners/GetBanners", c =>
            {
                var slot = c.Str("SlotCodename");
                var banners = store.Data["Banners"].AsArray().Where(b => (string)b["Slot"] == slot).ToList();
                return new
                {
                    Slot = new { Id = banners.Select(b => (int)b["Id"]).DefaultIfEmpty(0).Min(), Name = slot, Codename = slot, Template = "Carousel", Scale = 0.5625 },
                    Banners = banners.Select(b => new
                    {
                        Id = (int)b["Id"], Name = (string)b["Codename"], Codename = (string)b["Codename"], Title = (string)b["Title"], Text = (string)b["Text"],
                        ImageUrl = $"{store.Data["MediaHost"]}/img/banner/{(string)b["Codename"]}.jpg", TileId = (string)b["TileId"], ButtonEnabled = false,
                        // What else a banner leads to: a link, a product, a category, a page of the app or a CMS page.
                        LinkUrl = (string)b["LinkUrl"], ProductCodename = (string)b["ProductCodename"], CategoryCodename = (string)b["CategoryCodename"],
                        PageCodename = (string)b["PageCodename"], CmsCodename = (string)b["CmsCodename"],
                    }),
                };
            });
            On("VellaTixCms/GetContents", c =>
            {
                var (page, limit) = c.Paging();
                var (items, pagination) = Page(CmsContents(c), page, limit);
                return new { Pagination = pagination, Contents = items.Select(CmsContent) };
            });
        }

        /// <summary>The first episode not watched to the end (the first one for a guest).</summary>
        private static Tile NextEpisode(Tile series, User user)
        {
            var episodes = series.Children.SelectMany(s => s.Children).ToList();
            return episodes.FirstOrDefault(e => Progress(user, e) > 0 && Progress(user, e) < e.DurationSeconds * 0.95)
                ?? episodes.FirstOrDefault(e => Progress(user, e) == 0) ?? episodes.First();
        }
    }
}
