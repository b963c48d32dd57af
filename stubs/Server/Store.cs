// Part of the backend stand-in (see Program.cs): the data read from data.json, the EPG generated
// around the start time, and the in-memory state (users, tokens, per-user playlists, recordings,
// agreements, devices, CAP sessions).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed class Tile
    {
        public string Id, Type, Codename, Title, Description, StreamUrl;
        public int OriginId, Year, DurationSeconds, OrderNumber;
        public List<string> Categories = new List<string>(), Products = new List<string>();
        public DateTimeOffset Start, Stop;        // programmes
        public Tile Channel, Series, Season;      // programme's channel, episode's series/season
        public int EpisodeNumber, SeasonNumber, CatchupDays;
        public int? AgeRating;                    // 18 and over: adult content
        public bool Npvr;
        public List<Tile> Children = new List<Tile>(); // series: seasons; season: episodes
        public List<(string Role, string Title)> Videos = new List<(string, string)>(); // a title's trailer and extras
        public bool IsFree => Products.Count == 0;
        public bool FreeAccess;                   // free to everyone, guests too (data: "FreeAccess")
    }

    public sealed class Recording
    {
        public int RecordingId; public int? OrderId; public Tile Program;
    }

    /// <summary>A play's CAP session: whose it is, what plays and the last ping's counter.</summary>
    public sealed class CapSession
    {
        public User User; public Tile Content; public int Counter;
    }

    public sealed class User
    {
        public int UserId; public string Login, Password, Pin, FirstName, LastName, TelephoneNumber, ResetCode;
        public bool Active = true;
        public Dictionary<string, JsonNode> Attributes = new Dictionary<string, JsonNode>();
        public JsonArray Package = new JsonArray(); // the operator's products the user holds (not sold here), e.g. network recording
        public Dictionary<string, List<string>> Playlists = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, int> Progress = new Dictionary<string, int>(); // content codename -> seconds watched
        public Dictionary<int, (bool Value, DateTimeOffset Date, string Ip)> Agreements = new Dictionary<int, (bool, DateTimeOffset, string)>();
        public List<JsonObject> Devices = new List<JsonObject>();
        public Dictionary<string, string> PushTokens = new Dictionary<string, string>(); // device key -> push token, before the device registers
        public List<Recording> Recordings = new List<Recording>();
        public Dictionary<int, (string Name, DateTimeOffset Start, string SeriesKey)> Orders = new Dictionary<int, (string, DateTimeOffset, string)>();
        public HashSet<int> ReadMessages = new HashSet<int>();
        public List<(DateTimeOffset Date, string Query)> History = new List<(DateTimeOffset, string)>();
        public int RateThisAppState;
    }

    public sealed class Store
    {
        public JsonObject Data { get; }
        public DateTimeOffset Now => DateTimeOffset.UtcNow;
        public string CapSecretKey { get; }
        public List<Tile> Tiles { get; } = new List<Tile>();
        public List<Tile> Channels { get; } = new List<Tile>();
        public List<Tile> Programs { get; } = new List<Tile>();
        public List<User> Users { get; } = new List<User>();
        /// <summary>The contact messages received in this run (the rating dialog's feedback).</summary>
        public List<(DateTimeOffset Date, string Login, string Email, string Type, string Content)> ContactMessages { get; } =
            new List<(DateTimeOffset, string, string, string, string)>();
        public DateTimeOffset EpgFrom { get; private set; }
        public DateTimeOffset EpgTo { get; private set; }
        private readonly Dictionary<string, Tile> byId = new Dictionary<string, Tile>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Tile> byCodename = new Dictionary<string, Tile>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, CapSession> CapSessions { get; } = new Dictionary<string, CapSession>();
        private readonly Dictionary<string, (User User, DateTimeOffset Expires)> tokens = new Dictionary<string, (User, DateTimeOffset)>();
        private readonly TimeSpan tokenLifetime, longTokenLifetime;
        private int nextId = 1000;

        public Store(string dataPath)
        {
            Data = JsonNode.Parse(File.ReadAllText(dataPath), Call.NodeOptions).AsObject();
            CapSecretKey = Environment.GetEnvironmentVariable("SERVER_CAP_SECRET_KEY") ?? (string)Data["CapSecretKey"];
            tokenLifetime = TimeSpan.FromMinutes((int)Data["TokenLifetimeMinutes"]);
            longTokenLifetime = TimeSpan.FromDays((int)Data["LongTokenLifetimeDays"]);
            LoadContent();
            GenerateEpg();
            foreach (var u in Data["Users"].AsArray()) Users.Add(NewUser(u.AsObject()));
        }

        public int NextId() => ++nextId;
        public int Setting(string name) => (int)Data[name];
        private string Media => (string)Data["MediaHost"];

        private static List<string> Strings(JsonNode node) => node?.AsArray().Select(x => (string)x).ToList() ?? new List<string>();

        private void Add(Tile t)
        {
            Tiles.Add(t); byId[t.Id] = t; byCodename[t.Codename] = t;
        }

        private void LoadContent()
        {
            foreach (var v in Data["Vods"].AsArray().Concat(Data["PlayerVods"]?.AsArray() ?? new JsonArray()))
                Add(new Tile
                {
                    Type = "vod", OriginId = (int)v["Id"], Id = "vod." + (int)v["Id"], Codename = (string)v["Codename"], Title = (string)v["Title"],
                    Description = (string)v["Description"], Year = (int)v["Year"], DurationSeconds = (int)v["DurationSeconds"],
                    Categories = Strings(v["Categories"]), Products = Strings(v["Products"]), StreamUrl = $"{Media}/vod/{(string)v["Codename"]}/manifest.mpd",
                    AgeRating = (int?)v["AgeRating"], FreeAccess = (bool?)v["FreeAccess"] == true,
                    Videos = v["Videos"]?.AsArray().Select(x => ((string)x["Role"], (string)x["Title"])).ToList() ?? new List<(string, string)>(),
                });
            foreach (var s in Data["Series"].AsArray())
            {
                var series = new Tile
                {
                    Type = "ser", OriginId = (int)s["Id"], Id = "ser." + (int)s["Id"], Codename = (string)s["Codename"], Title = (string)s["Title"],
                    Description = (string)s["Description"], Year = (int)s["Year"], Categories = Strings(s["Categories"]), FreeAccess = (bool?)s["FreeAccess"] == true,
                };
                Add(series);
                foreach (var sn in s["Seasons"].AsArray())
                {
                    int number = (int)sn["Number"];
                    var season = new Tile
                    {
                        Type = "ssn", OriginId = (int)sn["Id"], Id = "ssn." + (int)sn["Id"], Codename = $"{series.Codename}-s{number}",
                        Title = $"{series.Title} – season {number}", Year = series.Year, Categories = series.Categories, Series = series, SeasonNumber = number, FreeAccess = series.FreeAccess,
                    };
                    Add(season);
                    series.Children.Add(season);
                    int e = 0;
                    foreach (var title in Strings(sn["Episodes"]))
                    {
                        e++;
                        var episode = new Tile
                        {
                            Type = "vod", OriginId = season.OriginId * 10 + e, Id = "vod." + (season.OriginId * 10 + e), Codename = $"{season.Codename}e{e}",
                            Title = title, Description = $"{series.Title}, season {number}, episode {e}.", Year = series.Year, DurationSeconds = 2700,
                            Categories = series.Categories, Series = series, Season = season, SeasonNumber = number, EpisodeNumber = e,
                            FreeAccess = series.FreeAccess,
                        };
                        episode.StreamUrl = $"{Media}/vod/{episode.Codename}/manifest.mpd";
                        Add(episode);
                        season.Children.Add(episode);
                    }
                }
            }
            // Collections: a toplist under a title (FilterTiles finds a collection's titles by its codename).
            foreach (var c in Data["Collections"]?.AsArray() ?? new JsonArray())
                Add(new Tile { Type = "col", OriginId = (int)c["Id"], Id = "col." + (int)c["Id"], Codename = (string)c["Toplist"], Title = (string)c["Title"], Description = (string)c["Description"] });
            int order = 0;
            foreach (var c in Data["Channels"].AsArray())
            {
                var channel = new Tile
                {
                    Type = "chn", OriginId = (int)c["Id"], Id = "chn." + (int)c["Id"], Codename = (string)c["Codename"], Title = (string)c["Title"],
                    Categories = new List<string> { (string)c["Category"] }, CatchupDays = (int)c["CatchupDays"], Npvr = (bool)c["Npvr"],
                    OrderNumber = ++order, StreamUrl = $"{Media}/live/{(string)c["Codename"]}/manifest.mpd",
                };
                Add(channel);
                Channels.Add(channel);
            }
        }

        /// <summary>Programmes from (today − the longest catch-up) to today + 7 days, slots of 30–90 minutes.</summary>
        private void GenerateEpg()
        {
            var today = new DateTimeOffset(Now.UtcDateTime.Date, TimeSpan.Zero);
            EpgFrom = today.AddDays(-Math.Max(1, Channels.Max(c => c.CatchupDays)));
            EpgTo = today.AddDays(8);
            int[] minutes = { 30, 60, 45, 90, 60, 45 };
            foreach (var channel in Channels)
            {
                var shows = Strings(Data["Channels"].AsArray().First(c => (string)c["Codename"] == channel.Codename)["Shows"]);
                int n = 0;
                for (var start = EpgFrom; start < EpgTo; n++)
                {
                    var stop = start.AddMinutes(minutes[(n + channel.OriginId) % minutes.Length]);
                    int id = channel.OriginId * 100000 + n;
                    var program = new Tile
                    {
                        Type = "prg", OriginId = id, Id = "prg." + id, Codename = "prg-" + id, Title = shows[n % shows.Count],
                        Description = $"{shows[n % shows.Count]} on {channel.Title}.", Start = start, Stop = stop,
                        DurationSeconds = (int)(stop - start).TotalSeconds, Channel = channel, Categories = channel.Categories,
                        StreamUrl = $"{Media}/catchup/{channel.Codename}/{id}/manifest.mpd",
                    };
                    Add(program);
                    Programs.Add(program);
                    start = stop;
                }
            }
        }

        public Tile Find(string idOrCodename)
        {
            if (string.IsNullOrEmpty(idOrCodename)) return null;
            if (byId.TryGetValue(idOrCodename, out var t) || byCodename.TryGetValue(idOrCodename, out t)) return t;
            return int.TryParse(idOrCodename, out var n) ? Tiles.FirstOrDefault(x => x.OriginId == n) : null;
        }

        public IEnumerable<Tile> Catalogue => Tiles.Where(t => t.Type == "vod" || t.Type == "ser" || t.Type == "ssn");

        public User NewUser(JsonObject u)
        {
            var user = new User
            {
                UserId = (int?)u["UserId"] ?? NextId(), Login = (string)u["Login"], Password = (string)u["Password"], Pin = (string)u["Pin"],
                FirstName = (string)u["FirstName"], LastName = (string)u["LastName"], Active = (bool?)u["Active"] ?? true,
            };
            foreach (var c in u["Continue"]?.AsArray() ?? new JsonArray()) user.Progress[(string)c["Codename"]] = (int)c["ProgressSeconds"];
            if (u["Playlists"] is JsonObject lists)
                foreach (var p in lists) user.Playlists[p.Key] = Strings(p.Value);
            if (u["Package"] is JsonArray package) user.Package = (JsonArray)package.DeepClone();
            if (u["Attributes"] is JsonObject attributes)
                foreach (var a in attributes) user.Attributes[a.Key] = a.Value?.DeepClone();
            return user;
        }

        public User FindUser(string login) => Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase));

        public (string Token, DateTimeOffset Expires, string Refresh, DateTimeOffset RefreshExpires) IssueToken(User user, bool longExpiration)
        {
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();
            var expires = Now + (longExpiration ? longTokenLifetime : tokenLifetime);
            tokens[token] = (user, expires);
            // The client keeps a refresh token, but it never calls for a refresh, so none is kept here.
            var refresh = Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();
            return (token, expires, refresh, Now + longTokenLifetime);
        }

        public User UserForToken(string token, out string reason)
        {
            reason = null;
            if (string.IsNullOrWhiteSpace(token)) { reason = "missing_token"; return null; }
            if (!tokens.TryGetValue(token, out var t)) { reason = "invalid_token"; return null; }
            if (t.Expires <= Now) { reason = "token_expired"; return null; }
            return t.User;
        }

        public void Revoke(string token) => tokens.Remove(token ?? "");
        public void RevokeAll(User user) { foreach (var t in tokens.Where(t => t.Value.User == user).ToList()) tokens.Remove(t.Key); }
    }
}
