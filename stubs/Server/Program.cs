// Stand-in for the backend HTTP JSON API the app calls ({ApiHost}/v1|v2/{Service}/{Method}):
// bootstrap, account, profile, devices, agreements, tiles, EPG, search, pages, banners, CMS,
// playlists, recordings, player and purchases. It answers from data.json and in-memory state,
// in the client's wire format: GET arguments in the query string by property name, POST
// arguments as a JSON body, every answer HTTP 200 with Result{Success, Code, MessageCodename,
// MessageDetails, DisplayMessage} and the payload under the client's property names.
// It routes by path only, so requests sent through an HTTP proxy setting (original Host header)
// are answered too.
// Start: dotnet run --project stubs/Server -- --port 5080   (or --urls http://localhost:5080,
// or the SERVER_PORT environment variable). SERVER_DATA_SET names a second data set (HomeHandlers.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int? port = null;
            var rest = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else rest.Add(args[i]);
            }
            bool hasUrls = rest.Contains("--urls") || Environment.GetEnvironmentVariable("ASPNETCORE_URLS") != null;
            if (port == null && !hasUrls)
                port = int.TryParse(Environment.GetEnvironmentVariable("SERVER_PORT"), out var p) ? p : 5080;
            using var host = ServerHost.Start(port, rest.ToArray(), log: true);
            host.Store.Use(Environment.GetEnvironmentVariable("SERVER_DATA_SET"));
            Console.WriteLine($"Server stand-in listening on {host.BaseAddress} (Ctrl+C to stop)");
            host.WaitForShutdown();
        }
    }

    /// <summary>A running stand-in; Dispose stops it.</summary>
    public sealed class ServerHost : IDisposable
    {
        private readonly WebApplication app;
        public Store Store { get; }
        public string BaseAddress { get; }
        public int Port => new Uri(BaseAddress).Port;

        private ServerHost(WebApplication app, Store store)
        {
            this.app = app;
            Store = store;
            var addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses;
            BaseAddress = addresses.First().TrimEnd('/') + "/";
        }

        /// <summary>Starts on the loopback interface at <paramref name="port"/> (0 = any free port).</summary>
        public static ServerHost Start(int port) => Start((int?)port, Array.Empty<string>());

        internal static ServerHost Start(int? port, string[] args, bool log = false)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            // Loopback only: both localhost addresses for a fixed port; IPv4 loopback for a free port (0).
            if (port > 0) builder.WebHost.ConfigureKestrel(o => o.ListenLocalhost(port.Value));
            else if (port == 0) builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, 0));
            var store = new Store(Path.Combine(AppContext.BaseDirectory, "data.json"));
            var api = new Api(store);
            var app = builder.Build();
            // {ApiHost}{version}/{Service}/{Method}: an ApiHost with a path prefix only adds leading segments.
            app.Map("/{**path}", (HttpContext ctx, string path) =>
            {
                var parts = (path ?? "").Trim('/').Split('/');
                return parts.Length < 3 ? api.HandleAsync(ctx, "", "", path, log) : api.HandleAsync(ctx, parts[^3], parts[^2], parts[^1], log);
            });
            app.StartAsync().GetAwaiter().GetResult();
            return new ServerHost(app, store);
        }

        public void WaitForShutdown() => app.WaitForShutdownAsync().GetAwaiter().GetResult();

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
        }
    }

    /// <summary>A business error: answered with HTTP 200 and Result.Success = false.</summary>
    public sealed class ApiError : Exception
    {
        public int Code { get; }
        public string Codename { get; }
        public object Payload { get; }
        public ApiError(int code, string codename, string message = null, object payload = null) : base(message ?? codename)
        {
            Code = code; Codename = codename; Payload = payload;
        }
    }

    /// <summary>One call: its arguments (query or JSON body, names matched case-insensitively) and the caller.</summary>
    public sealed class Call
    {
        public static readonly JsonNodeOptions NodeOptions = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
        public JsonObject Args { get; }
        public Store Store { get; }
        private User user; private bool userChecked;

        public Call(JsonObject args, Store store)
        {
            Args = args; Store = store;
        }

        public JsonNode Node(string name) => Args.TryGetPropertyValue(name, out var n) ? n : null;

        public string Str(string name)
        {
            var n = Node(name);
            if (n == null) return null;
            if (n is JsonValue v) return v.TryGetValue<string>(out var s) ? s : v.ToJsonString().Trim('"');
            return n.ToJsonString();
        }

        public int? Int(string name)
        {
            var n = Node(name);
            if (n is JsonValue v && v.TryGetValue<int>(out var i)) return i;
            return int.TryParse(Str(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var j) ? j : null;
        }

        public bool? Bool(string name)
        {
            var n = Node(name);
            if (n is JsonValue v && v.TryGetValue<bool>(out var b)) return b;
            return bool.TryParse(Str(name), out var c) ? c : null;
        }

        public DateTimeOffset? Date(string name)
        {
            var n = Node(name);
            if (n is JsonValue v && v.TryGetValue<DateTimeOffset>(out var d)) return d;
            var s = Str(name);
            if (string.IsNullOrWhiteSpace(s)) return null;
            // GET dates come in the device's culture format; POST dates are ISO 8601.
            if (DateTimeOffset.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var r)) return r;
            if (DateTimeOffset.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out r)) return r;
            return null;
        }

        /// <summary>A list argument: a JSON array, or a comma-separated / repeated query value.</summary>
        public List<string> List(string name)
        {
            var n = Node(name);
            if (n == null) return new List<string>();
            if (n is JsonArray a) return a.Where(x => x != null).Select(x => x is JsonObject o ? IdentOf(o) : x is JsonValue v && v.TryGetValue<string>(out var s) ? s : x.ToJsonString()).Where(s => !string.IsNullOrEmpty(s)).ToList();
            return Str(name).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
        }

        /// <summary>An (External)EntityIdentifier argument: {ExternalId|Codename|Id} in JSON, Name.Codename= in a query.</summary>
        public string Ident(string name)
        {
            if (Node(name) is JsonObject o) return IdentOf(o);
            return Str(name + ".ExternalId") ?? Str(name + ".Codename") ?? Str(name + ".Id") ?? Str(name);
        }

        private static string IdentOf(JsonObject o)
        {
            foreach (var key in new[] { "ExternalId", "Codename", "Id" })
                if (o.TryGetPropertyValue(key, out var v) && v != null && v.ToString() != "") return v.ToString();
            return null;
        }

        public (int Page, int Limit) Paging(int defaultLimit = 20)
        {
            int page = Math.Max(1, Int("Page") ?? 1);
            int limit = Int("Limit") ?? 0;
            return (page, limit > 0 ? limit : defaultLimit);
        }

        public string TokenValue => Str("Token") ?? Str("TokenValue") ?? Str("UserToken");

        /// <summary>The caller when a valid token is given, else null (a guest).</summary>
        public User OptionalUser
        {
            get
            {
                if (!userChecked) { user = Store.UserForToken(TokenValue, out _); userChecked = true; }
                return user;
            }
        }

        /// <summary>The caller; a missing, unknown or expired token is refused with 9003.</summary>
        public User User
        {
            get
            {
                var u = Store.UserForToken(TokenValue, out var reason);
                if (u == null) throw new ApiError(9003, reason, "The session is not valid. Please log in again.");
                return u;
            }
        }
    }

    /// <summary>Routing of /{version}/{service}/{method} to the handlers, and the answer envelope.</summary>
    public sealed partial class Api
    {
        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = null,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        private readonly Store store;
        private readonly Dictionary<string, Func<Call, object>> handlers = new Dictionary<string, Func<Call, object>>(StringComparer.OrdinalIgnoreCase);

        public Api(Store store)
        {
            this.store = store;
            RegisterAccount();
            RegisterContent();
            RegisterUserContent();
            RegisterSettings();
            RegisterPurchases();
            RegisterHome();
        }

        /// <summary>"Service/Method".</summary>
        private void On(string route, Func<Call, object> handler) => handlers[route] = handler;

        public async Task HandleAsync(HttpContext ctx, string version, string service, string method, bool log)
        {
            var answer = await AnswerAsync(ctx, version, service, method);
            if (log) Console.WriteLine($"{ctx.Request.Method} {ctx.Request.Host}{ctx.Request.Path} -> {answer["Result"]!["Code"]}");
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync(answer.ToJsonString(JsonOptions));
        }

        private async Task<JsonObject> AnswerAsync(HttpContext ctx, string version, string service, string method)
        {
            if (!(version.Length > 1 && char.ToLowerInvariant(version[0]) == 'v' && version.Skip(1).All(char.IsDigit))
                || !handlers.TryGetValue(service + "/" + method, out var handler))
            {
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
                return Envelope(null, false, 4, "service_contract_broken", $"No such call: {version}/{service}/{method}");
            }
            JsonObject args;
            try
            {
                args = await ReadArgsAsync(ctx);
            }
            catch (JsonException e)
            {
                ctx.Response.StatusCode = StatusCodes.Status400BadRequest;
                return Envelope(null, false, 2, "validation_failed", "The request body is not JSON: " + e.Message);
            }
            var call = new Call(args, store);
            try
            {
                // The answer is built (and its lazy lists read) while the state is locked.
                lock (store) return Envelope(handler(call), true, 0, null, null);
            }
            catch (ApiError e)
            {
                return Envelope(e.Payload, false, e.Code, e.Codename, e.Message);
            }
            catch (Exception e)
            {
                ctx.Response.StatusCode = StatusCodes.Status500InternalServerError;
                return Envelope(null, false, 3, "general_error", e.Message);
            }
        }

        private static async Task<JsonObject> ReadArgsAsync(HttpContext ctx)
        {
            if (HttpMethods.IsGet(ctx.Request.Method) || ctx.Request.ContentLength == 0)
            {
                var args = new JsonObject(Call.NodeOptions);
                foreach (var q in ctx.Request.Query) args[q.Key] = string.Join(",", q.Value.ToArray());
                return args;
            }
            using var reader = new StreamReader(ctx.Request.Body);
            var body = await reader.ReadToEndAsync();
            return (string.IsNullOrWhiteSpace(body) ? null : JsonNode.Parse(body, Call.NodeOptions) as JsonObject) ?? new JsonObject(Call.NodeOptions);
        }

        private static JsonObject Envelope(object payload, bool success, int code, string codename, string message)
        {
            var answer = new JsonObject
            {
                ["Result"] = new JsonObject
                {
                    ["Success"] = success, ["Code"] = code, ["MessageCodename"] = codename,
                    ["MessageDetails"] = success ? null : message, ["DisplayMessage"] = success ? null : message,
                },
            };
            if (payload != null && ToNode(payload) is JsonObject body)
                foreach (var key in body.Select(p => p.Key).ToList())
                {
                    var value = body[key];
                    body.Remove(key);
                    answer[key] = value;
                }
            return answer;
        }

        public static JsonNode ToNode(object value) => value as JsonNode ?? JsonSerializer.SerializeToNode(value, JsonOptions);

        /// <summary>Pagination{Page, Limit, TotalItems, TotalPages} and the items of that page (pages start at 1).</summary>
        public static (List<T> Items, object Pagination) Page<T>(IEnumerable<T> all, int page, int limit)
        {
            var list = all.ToList();
            var items = list.Skip((page - 1) * limit).Take(limit).ToList();
            return (items, new { Page = page, Limit = limit, TotalItems = list.Count, TotalPages = (list.Count + limit - 1) / limit });
        }
    }
}
