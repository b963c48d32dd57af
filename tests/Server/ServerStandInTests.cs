// Tests of the backend stand-in (stubs/Server) on loopback: the rules the app's jobs rest on
// (sign-in and token expiry, paging arithmetic, the recording quota). Requests carry a foreign
// Host header, as they do when the app reaches the stand-in through its HTTP proxy setting.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Server;
using Xunit;

namespace Tests.Server
{
    public class ServerStandInTests
    {
        private static HttpClient Client(ServerHost host)
        {
            var client = new HttpClient { BaseAddress = new Uri(host.BaseAddress) };
            client.DefaultRequestHeaders.Host = "api.example";
            return client;
        }

        private static JsonObject Get(HttpClient client, string url) =>
            JsonNode.Parse(client.GetStringAsync(url).Result).AsObject();

        private static JsonObject Post(HttpClient client, string url, object body)
        {
            var content = new StringContent(System.Text.Json.JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
            return JsonNode.Parse(client.PostAsync(url, content).Result.Content.ReadAsStringAsync().Result).AsObject();
        }

        private static bool Ok(JsonObject answer) => (bool)answer["Result"]["Success"];
        private static int Code(JsonObject answer) => (int)answer["Result"]["Code"];

        private static string LogIn(HttpClient client) =>
            (string)Post(client, "v1/VellaTixAccount/Authenticate", new { Login = "anna@example.com", Password = "Secret123", LongExpiration = false })["Token"];

        [Fact]
        public void SignInChecksThePasswordAndTokensExpire()
        {
            using var host = ServerHost.Start(0, TimeSpan.FromSeconds(2));
            using var client = Client(host);

            var wrong = Post(client, "v1/VellaTixAccount/Authenticate", new { Login = "anna@example.com", Password = "nope" });
            Assert.Equal(9006, Code(wrong));
            Assert.Null(wrong["Token"]);

            var token = LogIn(client);
            Assert.True(Ok(Get(client, $"v1/VellaTixAccount/GetProfile?Token={token}")));
            Assert.Equal(9003, Code(Get(client, "v1/VellaTixAccount/GetProfile")));
            Assert.Equal(9003, Code(Get(client, "v1/VellaTixAccount/GetProfile?Token=made-up")));

            Thread.Sleep(2500);
            Assert.Equal(9003, Code(Get(client, $"v1/VellaTixAccount/GetProfile?Token={token}")));

            var fresh = LogIn(client);
            Assert.True(Ok(Post(client, "v1/VellaTixAccount/Logout", new { Token = fresh })));
            Assert.Equal(9003, Code(Get(client, $"v1/Quota/GetQuota?Token={fresh}")));
        }

        [Fact]
        public void PagesSplitTheResultsWithoutGapsOrRepeats()
        {
            using var host = ServerHost.Start(0);
            using var client = Client(host);
            object Args(int page) => new { TileTypes = new[] { "vod", "ser" }, Page = page, Limit = 4, Sort = new[] { new { Field = "Title", Direction = 0 } } };

            var all = Post(client, "v2/Tile/FilterTiles", new { TileTypes = new[] { "vod", "ser" }, Page = 1, Limit = 1000 });
            int total = (int)all["Pagination"]["TotalItems"];
            Assert.Equal(total, all["Tiles"].AsArray().Count);
            Assert.True(total > 4);

            var seen = new List<string>();
            var first = Post(client, "v2/Tile/FilterTiles", Args(1));
            int pages = (int)first["Pagination"]["TotalPages"];
            Assert.Equal((total + 3) / 4, pages);
            for (int page = 1; page <= pages; page++)
            {
                var tiles = Post(client, "v2/Tile/FilterTiles", Args(page))["Tiles"].AsArray();
                Assert.Equal(page < pages ? 4 : total - 4 * (pages - 1), tiles.Count);
                seen.AddRange(tiles.Select(t => (string)t["Id"]));
            }
            Assert.Equal(total, seen.Distinct().Count());
            Assert.Empty(Post(client, "v2/Tile/FilterTiles", Args(pages + 1))["Tiles"].AsArray());
            // Page 0 (a client that never set it) is the first page.
            Assert.Equal(seen.Take(4), Post(client, "v2/Tile/FilterTiles", Args(0))["Tiles"].AsArray().Select(t => (string)t["Id"]));
        }

        [Fact]
        public void RecordingsStayWithinTheQuota()
        {
            using var host = ServerHost.Start(0);
            using var client = Client(host);
            var token = LogIn(client);
            var quota = Get(client, $"v1/Quota/GetQuota?Token={token}");
            int limit = (int)quota["CurrentThresholdOption"]["Value"];
            Assert.Equal(0, (int)quota["ScheduledValue"]);

            var from = DateTimeOffset.UtcNow.AddHours(1);
            var programs = Post(client, "v1/EpgTile/FilterProgramTiles", new { From = from, To = from.AddDays(2), OrChannelCodenames = new[] { "news24", "cinema-one" } })["Programs"]
                .AsObject().SelectMany(p => p.Value.AsArray()).OrderBy(p => (DateTimeOffset)p["From"]).ToList();
            int used = 0;
            JsonObject refused = null;
            var scheduled = new List<(int Id, int Seconds)>();
            foreach (var p in programs)
            {
                int seconds = (int)((DateTimeOffset)p["To"] - (DateTimeOffset)p["From"]).TotalSeconds;
                var answer = Post(client, "v1/Pvr/ScheduleRecording", new { Token = token, EpgId = new { Id = (string)p["Id"] } });
                if (!Ok(answer))
                {
                    refused = answer;
                    Assert.True(used + seconds > limit);
                    break;
                }
                used += seconds;
                scheduled.Add(((int)answer["RecordingId"], seconds));
            }
            Assert.NotNull(refused);
            Assert.Equal("quota_insufficient", (string)refused["Result"]["MessageCodename"]);
            Assert.True(used <= limit);
            Assert.Equal(used, (int)Get(client, $"v1/Quota/GetQuota?Token={token}")["ScheduledValue"]);

            Assert.True(Ok(Post(client, "v1/Pvr/DeleteRecording", new { Token = token, RecordingId = scheduled[0].Id })));
            Assert.Equal(used - scheduled[0].Seconds, (int)Get(client, $"v1/Quota/GetQuota?Token={token}")["ScheduledValue"]);
            Assert.Equal(scheduled.Count - 1, (int)Get(client, $"v2/Pvr/GetRecordings?TokenValue={token}&Page=1&Limit=500")["Pagination"]["TotalItems"]);
        }
    }
}
