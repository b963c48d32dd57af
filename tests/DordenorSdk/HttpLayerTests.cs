/*
 * Tests how HttpClientService turns a call into a request and reads the answer: query and JSON
 * body, result and HTTP-error handling, the authenticated flag, and timeout versus caller
 * cancellation. CreateClient registers a RecordingHandler in an Autofac container as the
 * HttpClientHandler. The client sends through that handler, which stores the last request's
 * method, address, body, content type and language header, then returns a fixed status and body. A
 * separate test drives CheckMyIpService through its own HttpClient, whose handler answers from a
 * queue of statuses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.Portable.Services.Implementations;
using Xamarin.Essentials;
using Xunit;

namespace Tests.DordenorSdk
{
    /// <summary>
    /// The Dordenor HTTP layer (018 HttpClientService): how a call becomes a request and how the
    /// answer is read; and the IP check's retried request. The network is replaced by a handler
    /// that records the request and answers.
    /// </summary>
    public class HttpLayerTests
    {
        /// <summary>
        /// Each field exercises a query rule: a space in Name, an int, a list for Tags, and a Token
        /// left null.
        /// </summary>
        public class TilesArgs
        {
            public string Name { get; set; }
            public int Page { get; set; }
            public IList<string> Tags { get; set; }
            public string Token { get; set; }
        }

        /// <summary>
        /// Result comes from ServiceResponse; Tiles is read from the JSON answer body.
        /// </summary>
        public class TilesResponse : ServiceResponse
        {
            public List<string> Tiles { get; set; }
        }

        [Fact]
        public async Task GetPutsTheArgsIntoTheQueryAndPostIntoAJsonBody()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK, "{\"Result\":{\"Success\":true},\"Tiles\":[\"t1\"]}");
            var client = CreateClient(handler);
            var args = new TilesArgs { Name = "a b", Page = 2, Tags = new List<string> { "x", "y" } };

            // Fields is sent as the "$fields" query parameter.
            var get = await client.DoGetAsync<TilesArgs, TilesResponse>(new ApiRequestData<TilesArgs> { ApiRequestArgs = args, TargetUrl = "Tile/GetTiles", Fields = "Id" });

            Assert.Equal(HttpMethod.Get, handler.Method);
            Assert.Equal("/v1/Tile/GetTiles?Name=a+b&Page=2&Tags=x,y&$fields=Id", handler.Uri.PathAndQuery);
            Assert.Equal("en", handler.Language);
            Assert.Equal(RequestStatusCode.Success, get.StatusCode);
            Assert.True(get.ApiResponse.Result.Success);
            Assert.Equal(new[] { "t1" }, get.ApiResponse.Tiles);

            var post = await client.DoPostAsync<TilesArgs, TilesResponse>(new ApiRequestData<TilesArgs> { ApiRequestArgs = args, TargetUrl = "Tile/GetTiles" });

            Assert.Equal(HttpMethod.Post, handler.Method);
            // A POST carries no query; the arguments go into the body instead.
            Assert.Equal("/v1/Tile/GetTiles", handler.Uri.PathAndQuery);
            // In the JSON body the null Token is written out explicitly, and properties appear in
            // declaration order.
            Assert.Equal("{\"Name\":\"a b\",\"Page\":2,\"Tags\":[\"x\",\"y\"],\"Token\":null}", handler.Body);
            Assert.Equal("application/json", handler.ContentType);
            Assert.True(post.ApiResponse.Result.Success);
        }

        [Fact]
        public async Task AFailedResultIsReadFromTheBodyAndAnHttpErrorTakesItsDisplayMessage()
        {
            const string failed = "{\"Result\":{\"Success\":false,\"Code\":9534,\"MessageCodename\":\"no_rights\",\"DisplayMessage\":\"Not allowed\"}}";

            var ok = await CreateClient(new RecordingHandler(HttpStatusCode.OK, failed))
                .DoGetAsync<TilesArgs, TilesResponse>(new ApiRequestData<TilesArgs> { ApiRequestArgs = new TilesArgs(), TargetUrl = "Tile/GetTiles" });

            // A 200 answer whose Result says Success false is still a successful request; the
            // API's refusal lives only in ApiResponse.Result.
            Assert.Equal(RequestStatusCode.Success, ok.StatusCode);
            Assert.False(ok.ApiResponse.Result.Success);
            Assert.Equal(9534, ok.ApiResponse.Result.Code);
            Assert.Equal("no_rights", ok.ApiResponse.Result.MessageCodename);

            var serverError = await CreateClient(new RecordingHandler(HttpStatusCode.InternalServerError, failed))
                .DoGetAsync<TilesArgs, TilesResponse>(new ApiRequestData<TilesArgs> { ApiRequestArgs = new TilesArgs(), TargetUrl = "Tile/GetTiles" });

            // With a 500, the status becomes HttpError, the DisplayMessage becomes
            // StatusErrorMessage, and the body is still parsed.
            Assert.Equal(RequestStatusCode.HttpError, serverError.StatusCode);
            Assert.Equal(HttpStatusCode.InternalServerError, serverError.HttpStatusCode);
            Assert.Equal("Not allowed", serverError.StatusErrorMessage);
            Assert.Equal(9534, serverError.ApiResponse.Result.Code);
        }

        [Fact]
        public async Task ARequestIsFlaggedAuthenticatedOnlyWhenTheTokenManagerHoldsAToken()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK, "{\"Result\":{\"Success\":true}}");
            var data = new ApiRequestData<TilesArgs> { ApiRequestArgs = new TilesArgs(), TargetUrl = "Tile/GetTiles" };

            var anonymous = await CreateClient(handler).DoGetAsync<TilesArgs, TilesResponse>(data);
            // The same handler serves both clients; only the token manager differs.
            var signedIn = await CreateClient(handler, new NoToken { Token = "token-1" }).DoGetAsync<TilesArgs, TilesResponse>(data);

            // NoToken always reports NoData validity, so the flag here follows whether Token is
            // set.
            Assert.False(anonymous.WasRequestAuthenticated);
            Assert.True(signedIn.WasRequestAuthenticated);
        }

        [Fact]
        public async Task ARequestOutlastingTheClientTimeoutIsATimeoutAndOnlyTheCallersCancellationThrows()
        {
            var client = CreateClient(new SlowHandler());
            // SlowHandler never answers by itself, so this 200 ms timeout is what ends each of the
            // next two calls.
            client.SetTimeout(TimeSpan.FromMilliseconds(200));

            var withoutToken = await client.DoGetAsync<TilesArgs, TilesResponse>(new ApiRequestData<TilesArgs> { ApiRequestArgs = new TilesArgs(), TargetUrl = "Tile/GetTiles" });
            var withToken = await client.DoGetAsync<TilesArgs, TilesResponse>(new ApiRequestData<TilesArgs> { ApiRequestArgs = new TilesArgs(), TargetUrl = "Tile/GetTiles", CancellationToken = CancellationToken.None });

            // Whether the request has no token or CancellationToken.None, a client timeout is
            // returned as a TimeoutException status rather than thrown.
            Assert.Equal(RequestStatusCode.TimeoutException, withoutToken.StatusCode);
            Assert.Equal(RequestStatusCode.TimeoutException, withToken.StatusCode);

            var patient = CreateClient(new SlowHandler());
            patient.SetTimeout(TimeSpan.FromSeconds(30));
            using var cancellation = new CancellationTokenSource(200);
            // With a 30 s timeout, the caller's token cancels after 200 ms, and that cancellation
            // is thrown. ThrowsAnyAsync also accepts TaskCanceledException.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => patient.DoGetAsync<TilesArgs, TilesResponse>(new ApiRequestData<TilesArgs> { ApiRequestArgs = new TilesArgs(), TargetUrl = "Tile/GetTiles", CancellationToken = cancellation.Token }));
        }

        [Fact]
        public async Task TheIpCheckSendsANewRequestAfterAFailedAnswer()
        {
            // Each request takes the next status: first 503, then 200. A third request would fail,
            // because Dequeue throws on an empty queue.
            var answers = new Queue<HttpStatusCode>(new[] { HttpStatusCode.ServiceUnavailable, HttpStatusCode.OK });
            // A new StringContent is built for every answer, so each response has its own body.
            var http = new HttpClient(new AnsweringHandler(() => new HttpResponseMessage(answers.Dequeue()) { Content = new StringContent("{\"IpAddress\":\"10.0.0.7\",\"Date\":\"now\"}") }));
            var service = new VellaTix.Sdk.Portable.Services.Implementations.CheckMyIpService(
                Tests.Portable.Fake<VellaTix.Sdk.Abstractions.Services.IConnectionStateManager>.Create(new Dictionary<string, Func<object[], object>> { ["get_IsConnectedToInternet"] = a => true }),
                new VellaTix.Sdk.Portable.Services.Implementations.RepeatActionService(),
                Tests.Portable.Fake<VellaTix.Sdk.Abstractions.Services.ISettingsManager>.Create(),
                Tests.Portable.Fake<VellaTix.Sdk.Abstractions.Infrastructure.IHttpClientProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetHttpClient"] = a => http }));
            service.SetApiBaseUrl("http://ip.example.test");

            var result = await service.GetMyIpAsync();

            // The empty queue shows that exactly two answers were taken: the 503, then the retried
            // 200 whose IpAddress is read.
            Assert.Equal("10.0.0.7", result?.IpAddress);
            Assert.Empty(answers);
        }

        /// <summary>
        /// The built container serves both as the client's scope and as SentryClient's; with no
        /// token manager given, a NoToken with a null Token is used.
        /// </summary>
        private static HttpClientService CreateClient(RecordingHandler handler, ITokenManager tokenManager = null)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance<HttpClientHandler>(handler);
            var scope = builder.Build();

            var strings = new StringsService();
            var sentry = new SentryClient(scope, new AppSettings());
            var client = new HttpClientService(
                scope,
                strings,
                new ConnectedState(),
                new HttpRequestService(new EnglishLocalization()),
                new UnknownErrorManager(sentry, strings),
                sentry,
                new StandardJsonSerializerSettings(),
                tokenManager ?? new NoToken());
            // The trailing slash matters, because version and target are appended to this base to
            // form "/v1/Tile/GetTiles".
            client.SetApiBaseUrl("http://api.example.test/");
            return client;
        }

        /// <summary>
        /// Only the latest request is kept, so after a second call the properties describe that
        /// call.
        /// </summary>
        private class RecordingHandler : HttpClientHandler
        {
            private readonly HttpStatusCode status;
            private readonly string answer;

            public RecordingHandler(HttpStatusCode status, string answer)
            {
                this.status = status;
                this.answer = answer;
            }

            public HttpMethod Method { get; private set; }
            public Uri Uri { get; private set; }
            public string Body { get; private set; }
            public string ContentType { get; private set; }
            public string Language { get; private set; }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Method = request.Method;
                Uri = request.RequestUri;
                // The body is read here, while the request content can still be read.
                Body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
                ContentType = request.Content?.Headers.ContentType?.MediaType;
                // HttpHeaders.GetValues throws when the header is absent, so every request must
                // carry the language header.
                Language = string.Join(",", request.Headers.GetValues("X-Api-Resource-Language-Context"));
                // A fresh response is built for each request, always with a JSON content type.
                return new HttpResponseMessage(status) { Content = new StringContent(answer, Encoding.UTF8, "application/json") };
            }
        }

        private class SlowHandler : RecordingHandler
        {
            public SlowHandler() : base(HttpStatusCode.OK, "{\"Result\":{\"Success\":true}}")
            {
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // An infinite delay ends only through cancellation, which throws, so the base call
                // is never reached.
                await Task.Delay(Timeout.Infinite, cancellationToken);
                return await base.SendAsync(request, cancellationToken);
            }
        }

        /// <summary>
        /// The answer delegate is called once for each request.
        /// </summary>
        private class AnsweringHandler : HttpMessageHandler
        {
            private readonly Func<HttpResponseMessage> answer;

            public AnsweringHandler(Func<HttpResponseMessage> answer) => this.answer = answer;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) => Task.FromResult(answer());
        }

        /// <summary>
        /// Always connected, and the connectivity stream never emits.
        /// </summary>
        private class ConnectedState : IConnectionStateManager
        {
            public bool IsConnectedToInternet => true;
            public double ShowAlertIntervalSeconds { get; set; }
            public IObservable<NetworkAccess> WhenConnectivityChanged => Observable.Never<NetworkAccess>();
            public NetworkAccess DesiredNetworkAccess => NetworkAccess.Internet;
            public Task InitializeAsync() => Task.CompletedTask;
            public Task CheckInternetConnectionAsync() => Task.CompletedTask;
            public Task CheckNetworkAlertVisibilityAsync() => Task.CompletedTask;
        }

        private class EnglishLocalization : ILocalizationService
        {
            public Task ChangeAppLanguageAsync(string language) => Task.CompletedTask;
            public CultureInfo GetCurrentCultureInfo() => new CultureInfo("en");
            public CultureInfo ForceCultureInfo(string netLanguage) => new CultureInfo(netLanguage);
            public CultureInfo GetApplicationCultureInfo() => new CultureInfo("en");
            public string GetApplicationLanguage() => "EN";
        }

        /// <summary>
        /// Token can be set by a test; validity is always NoData.
        /// </summary>
        private class NoToken : ITokenManager
        {
            public string Token { get; set; }
            public DateTimeOffset? TokenExpirationTime { get; set; }
            public TokenValidity TokenValidity => TokenValidity.NoData;
        }
    }
}
