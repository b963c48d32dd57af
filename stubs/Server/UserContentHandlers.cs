// Part of the backend stand-in (see Program.cs): playlists (favourites, locked channels, …),
// continue watching, network recordings within the quota, the player's AcquireContent (signed as
// the client checks) with its CAP session and pings (which keep the progress) and purchases, which
// are never made here (billing answers unpaid).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class Api
    {
        private IEnumerable<object> PlaylistItems(IEnumerable<string> codenames) => codenames.Select(store.Find).Where(t => t != null)
            .Select(t => new { Id = t.OriginId, t.Codename, t.Title, TileId = t.Id, ContentType = t.Type });

        private IEnumerable<object> ContinueList(User u, bool includeWatched, List<string> contentIds = null) => u.Progress
            .Select(p => (Tile: store.Find(p.Key), Seconds: p.Value)).Where(p => p.Tile != null && p.Tile.DurationSeconds > 0)
            .Where(p => includeWatched || p.Seconds < p.Tile.DurationSeconds * 0.95)
            .Where(p => contentIds == null || contentIds.Count == 0 || contentIds.Contains(p.Tile.OriginId.ToString()))
            .Select(p => new
            {
                ContentId = p.Tile.OriginId, DenormalizedId = p.Tile.Id, p.Tile.Codename, ProgressSeconds = p.Seconds, DurationSeconds = p.Tile.DurationSeconds,
                ProgressPercent = p.Seconds * 100.0 / p.Tile.DurationSeconds, IsWatched = p.Seconds >= p.Tile.DurationSeconds * 0.95, ProgressUpdateTime = store.Now,
            });

        private Tile Content(Call c, string name)
        {
            var t = store.Find(c.Ident(name));
            return t ?? throw new ApiError(2, "content_not_found", "This content does not exist.");
        }

        private List<string> Playlist(User u, string codename)
        {
            if (string.IsNullOrEmpty(codename)) throw new ApiError(2, "missing_playlist");
            if (!u.Playlists.TryGetValue(codename, out var list)) u.Playlists[codename] = list = new List<string>();
            return list;
        }

        private int QuotaSeconds => store.Setting("QuotaSeconds");
        private int UsedSeconds(User u) => u.Recordings.Sum(r => r.Program.DurationSeconds);

        /// <summary>The caller, who may record only with a product of their package that holds network recording.</summary>
        private static User Recorder(Call c)
        {
            var u = c.User;
            if (!u.Package.Any(p => (bool?)p["ProductAttributes"]?["Pvr_NpvrEnabled"] == true))
                throw new ApiError(3, "npvr_not_in_package", "Recordings are not in your package.");
            return u;
        }

        private Recording Schedule(User u, Tile program, int? orderId)
        {
            if (program?.Type != "prg") throw new ApiError(2, "program_not_found", "This programme does not exist.");
            if (!program.Channel.Npvr) throw new ApiError(3, "recording_not_allowed", "This channel cannot be recorded.");
            if (program.Stop <= store.Now) throw new ApiError(3, "program_ended", "This programme has already ended.");
            if (u.Recordings.Any(r => r.Program == program)) throw new ApiError(3, "recording_exists", "This programme is already being recorded.");
            if (UsedSeconds(u) + program.DurationSeconds > QuotaSeconds) throw new ApiError(3, "quota_insufficient", "There is no room left for this recording.");
            var recording = new Recording { RecordingId = store.NextId(), OrderId = orderId, Program = program };
            u.Recordings.Add(recording);
            return recording;
        }

        private object RecordingJson(Recording r)
        {
            var p = r.Program;
            return new
            {
                ProgramId = p.OriginId, r.RecordingId, RecordingOrderId = r.OrderId, Start = p.Start, Stop = p.Stop, RecordingType = "NPvr",
                Status = p.Stop <= store.Now ? "Recorded" : "Scheduled", RetentionTime = p.Stop.AddDays(30),
                Program = new { Id = p.OriginId, p.Codename, TileId = p.Id, p.Title, p.Description, Start = p.Start, Stop = p.Stop, ChannelId = p.Channel.OriginId, ChannelCodename = p.Channel.Codename },
            };
        }

        private static string Sha1(string text) => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();

        private void RegisterUserContent()
        {
            // Playlists: favourites, locked (blocked) channels, starred, …: codenames kept per user.
            On("BelberelPlaylist/AddMediaContent", c =>
            {
                var list = Playlist(c.User, c.Str("PlaylistCodename"));
                var t = Content(c, "ContentEntityId");
                if (!list.Contains(t.Codename)) list.Add(t.Codename);
                return null;
            });
            On("BelberelPlaylist/RemoveMediaContent", c =>
            {
                var list = Playlist(c.User, c.Str("PlaylistCodename"));
                if (!list.Remove(Content(c, "ContentEntityId").Codename)) throw new ApiError(2, "content_not_in_playlist");
                return null;
            });
            On("BelberelPlaylist/SetMediaContents", c =>
            {
                var list = Playlist(c.User, c.Str("PlaylistCodename"));
                var tiles = c.List("ContentEntityIds").Select(store.Find).ToList();
                if (tiles.Any(t => t == null)) throw new ApiError(2, "content_not_found");
                list.Clear();
                list.AddRange(tiles.Select(t => t.Codename).Distinct());
                return null;
            });
            On("BelberelPlaylist/GetPlaylistMediaContents", c =>
            {
                var (page, limit) = c.Paging();
                var types = c.List("ContentTypes");
                var tiles = Playlist(c.User, c.Str("PlaylistCodename")).Select(store.Find).Where(t => t != null && (types.Count == 0 || types.Contains(t.Type)));
                // Sort: the order of adding (Default, CreateDate), or PublishDate.
                if (c.Str("Sort") is "PublishDate" or "2") tiles = tiles.OrderBy(t => t.Year);
                if (c.Bool("Desc") == true) tiles = tiles.Reverse();
                var (items, pagination) = Page(tiles, page, limit);
                return new { MediaContents = PlaylistItems(items.Select(t => t.Codename)), MediaContentsPagination = pagination };
            });
            On("BelberelPlaylist/GetContinueContents", c =>
            {
                var list = ContinueList(c.User, c.Bool("IncludeWatched") == true, c.List("ContentIds"));
                var (page, limit) = c.Paging(100);
                var (items, pagination) = Page(list, page, limit);
                return new { ContinueList = items, Pagination = pagination };
            });

            // Network recordings and the quota (seconds).
            On("Pvr/ScheduleRecording", c =>
            {
                var u = Recorder(c);
                var program = store.Find(c.Ident("EpgId"));
                return new { Schedule(u, program, null).RecordingId };
            });
            On("Pvr/ScheduleSeriesRecording", c =>
            {
                var u = Recorder(c);
                var first = store.Find(c.Ident("EpisodeIdOfSeries") ?? c.Str("EpgId"));
                if (first?.Type != "prg") throw new ApiError(2, "program_not_found", "This programme does not exist.");
                int orderId = store.NextId();
                var key = SeriesKey(first);
                u.Orders[orderId] = (first.Title, first.Start, key);
                // Every coming airing of the show on this channel, while the quota lasts.
                var airings = store.Programs.Where(p => SeriesKey(p) == key && p.Stop > store.Now && u.Recordings.All(r => r.Program != p)).OrderBy(p => p.Start).ToList();
                if (airings.Count > 0 && UsedSeconds(u) + airings[0].DurationSeconds > QuotaSeconds)
                {
                    u.Orders.Remove(orderId);
                    throw new ApiError(3, "quota_insufficient", "There is no room left for this recording.");
                }
                foreach (var p in airings)
                {
                    if (UsedSeconds(u) + p.DurationSeconds > QuotaSeconds) break;
                    Schedule(u, p, orderId);
                }
                return new { RecordingOrderId = orderId };
            });
            On("Pvr/DeleteRecording", c =>
            {
                var u = c.User;
                int id = c.Int("RecordingId") ?? 0;
                if (u.Recordings.RemoveAll(r => r.RecordingId == id) == 0) throw new ApiError(2, "recording_not_found");
                return null;
            });
            On("Pvr/DeleteRecordingOrder", c =>
            {
                var u = c.User;
                int id = c.Int("RecordingOrderId") ?? 0;
                if (!u.Orders.Remove(id)) throw new ApiError(2, "recording_order_not_found");
                // DeleteRelatedRecordings: All (0), Scheduled (1), Recorded (2); none given keeps them.
                var which = c.Str("DeleteRelatedRecordings");
                var now = store.Now;
                Func<Recording, bool> related = which switch
                {
                    "0" or "All" => r => true,
                    "1" or "Scheduled" => r => r.Program.Stop > now,
                    "2" or "Recorded" => r => r.Program.Stop <= now,
                    _ => r => false,
                };
                u.Recordings.RemoveAll(r => r.OrderId == id && related(r));
                foreach (var r in u.Recordings.Where(r => r.OrderId == id)) r.OrderId = null;
                return null;
            });
            On("Pvr/GetRecordings", c =>
            {
                var u = c.User;
                var channels = c.List("Channels");
                var programIds = c.List("ProgramIds");
                var status = c.Str("RecordStatusFilter");
                var from = c.Date("RecordingStart");
                var to = c.Date("RecordingStop");
                var type = c.Str("RecordingType");
                var now = store.Now;
                var list = u.Recordings
                    .Where(r => type == null || type.Contains("All") || type.Contains("NPvr") || type.Contains("Episode") || type is "1" or "4" or "8")
                    .Where(r => channels.Count == 0 || channels.Contains(r.Program.Channel.Codename) || channels.Contains(r.Program.Channel.OriginId.ToString()))
                    .Where(r => programIds.Count == 0 || programIds.Contains(r.Program.OriginId.ToString()))
                    .Where(r => status == null || (status is "Recorded" or "1") == (r.Program.Stop <= now) && status is not ("Failed" or "2"))
                    .Where(r => (from == null || r.Program.Stop > from) && (to == null || r.Program.Start < to))
                    .OrderBy(r => r.Program.Start);
                var (page, limit) = c.Paging(100);
                var (items, pagination) = Page(list, page, limit);
                return new { Recordings = items.Select(RecordingJson), Pagination = pagination };
            });
            On("Pvr/GetRecordingOrders", c =>
            {
                var orders = c.User.Orders.Select(o => new { RecordingOrderId = o.Key, DisplayName = o.Value.Name, StartTime = o.Value.Start, RecordingOrderConditions = new { SeriesId = o.Value.SeriesKey } });
                int limit = c.Int("Limit") ?? 0;
                return new { RecordingOrders = limit > 0 ? orders.Take(limit) : orders };
            });
            On("Quota/GetQuota", c =>
            {
                var u = c.User;
                var now = store.Now;
                return new
                {
                    RecordedValue = u.Recordings.Where(r => r.Program.Stop <= now).Sum(r => r.Program.DurationSeconds),
                    ScheduledValue = u.Recordings.Where(r => r.Program.Stop > now).Sum(r => r.Program.DurationSeconds),
                    IsAutoExtendable = false,
                    CurrentThresholdOption = new { Value = QuotaSeconds, Description = $"{QuotaSeconds / 3600} h" },
                    ThresholdOptions = new[] { new { Value = QuotaSeconds, Description = $"{QuotaSeconds / 3600} h" } },
                };
            });

            // Player
            On("Player/AcquireContent", c =>
            {
                var user = string.IsNullOrEmpty(c.TokenValue) ? null : c.User;
                var t = Content(c, "Id");
                var now = store.Now;
                if (t.Type == "ser" || t.Type == "ssn") throw new ApiError(9512, "media_content_not_enabled", "Choose an episode to play.");
                if (t.Type == "prg" && t.Start > now) throw new ApiError(9512, "media_content_not_enabled", "This programme has not started yet.");
                if (t.Type == "prg" && t.Stop <= now && !(t.Channel.CatchupDays > 0 && t.Start >= now.AddDays(-t.Channel.CatchupDays)))
                    throw new ApiError(9512, "media_content_not_enabled", "This programme can no longer be watched.");
                if (!MayPlay(user, t)) throw new ApiError(9504, "content_right_cannot_be_granted", "Buy this title to watch it.");
                if (user != null && !string.IsNullOrEmpty(c.Str("DeviceKey")) && Device(user, c.Str("DeviceKey")) == null)
                    throw new ApiError(9122, "invalid_device_key", "This device is not registered.");
                // A live programme plays its channel; a past one its catch-up recording.
                var source = t.Type == "prg" && t.Stop > now ? t.Channel : t;
                var url = source.StreamUrl + (user != null ? $"?session={user.UserId}-{store.NextId()}" : "");
                // A signed-in viewer's play opens a CAP session, which the player pings with its position (Cap/Ping).
                JsonObject cap = null;
                if (user != null)
                {
                    cap = store.Data["Cap"].DeepClone().AsObject();
                    cap["SessionId"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
                    store.CapSessions[(string)cap["SessionId"]] = new CapSession { User = user, Content = t };
                }
                var capText = cap == null ? "" : string.Concat(new[] { "CAPPublicUrl", "CAPIntervalSeconds", "CAPRetryCount", "CAPRetrySeconds", "CAPConnectionTimeoutSeconds", "SessionId" }.Select(k => cap[k].ToString()));
                return new
                {
                    DrmInfo = Array.Empty<object>(),
                    MediaFiles = new[] { new { Id = source.OriginId, RoleCodename = c.Str("MediaFileRoleCodename") ?? "main", Formats = new[] { new { Id = source.OriginId, Url = url, Type = 9, Protection = 0, MimeType = "application/dash+xml" } } } },
                    Cap = cap,
                    Signature = Sha1(url + capText + store.CapSecretKey),
                    PlaybackConditions = new { GlobalTimeShiftDisabled = false },
                    AdditionalInfo = new Dictionary<string, object> { ["ServerTime"] = now, ["DefaultMediaFile"] = "main", ["IsVodToLive"] = false },
                };
            });

            // CAP: the player's ping of its session (Play, Pause, Stop) with its position, signed as the client signs it;
            // a title's position once started (live sends -1) is kept as the viewer's progress.
            On("Cap/Ping", c =>
            {
                var id = c.Str("SessionId") ?? "";
                if (!store.CapSessions.TryGetValue(id, out var session)) throw new ApiError(9814, "cap_session_not_found", "This playback session has ended.");
                int counter = c.Int("Counter") ?? 0, duration = c.Int("DurationSeconds") ?? 0, progress = c.Int("ProgressSeconds") ?? -1;
                var status = c.Str("Status");
                if (!string.Equals(c.Str("Signature"), Sha1($"{id}{counter}{status}{duration}{progress}{store.CapSecretKey}"), StringComparison.OrdinalIgnoreCase))
                    throw new ApiError(2, "invalid_signature");
                if (counter <= session.Counter) throw new ApiError(2, "invalid_counter");
                session.Counter = counter;
                if (progress > 0 && session.Content.DurationSeconds > 0)
                    session.User.Progress[session.Content.Codename] = Math.Min(progress, session.Content.DurationSeconds);
                return new { Counter = counter, PlaybackCondition = 0, Signature = Sha1($"{id}{counter}{counter}{status}{duration}{progress}00{store.CapSecretKey}") };
            });

            // Purchases: the products on sale (what a user owns is kept by SettingsHandlers.cs).
            On("BelberelTransaction/GetProducts", c =>
            {
                var (page, limit) = c.Paging();
                var codenames = c.List("OrProductCodenames");
                var lists = c.List("ProductListCodenames");
                var products = store.Data["Products"].AsArray()
                    .Where(p => codenames.Count == 0 || codenames.Contains((string)p["Codename"]))
                    .Where(p => lists.Count == 0 || lists.Any(l => InProductList(p, l)));
                if (c.Bool("Desc") == true) products = products.Reverse();
                var (items, pagination) = Page(products, page, limit);
                return new { Pagination = pagination, Products = items.Select(Product) };
            });
        }
    }
}
