/*
 * Tests four Belberel services with xUnit: choosing the static pages from the bootstrap CMS lists,
 * tracking adult-content user state per key, splitting the CAP ping address, and passing phone
 * orientation on to the trackers. Most collaborators are DispatchProxy fakes whose answers are set
 * by name in a dictionary and whose calls are all recorded. The rest are small hand-written
 * classes that record what they receive. Each test builds its own objects, so no state is shared
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belberel.Sdk.Portable.Services.Implementations;
using Dordenor.Player.Plugins.Abstractions.Data;
using Dordenor.Player.Plugins.Abstractions.Services;
using PageContentInfoResult = VellaTix.Contracts.Messages.PageContentInfoResult;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Xunit;
using ParentalControl = Dordenor.Sdk.Abstractions.Data.ParentalControl;
using UserInfo = Dordenor.Sdk.Abstractions.Data.UserInfo;

namespace Tests.Belberel
{
    /// <summary>
    /// Rules of the Belberel (033) services that the static-pages, adult-content and playback (CAP ping) jobs rest on.
    /// </summary>
    public class BelberelServicesRulesTests
    {
        // Interface fake (the portable tests' fake): a property getter returns the value set in Values, a method is recorded in Calls.
        public class Fake<T> : Tests.Portable.Fake<T> where T : class
        {
            /// <summary>
            /// Keys are property names without the "get_" prefix (for example "IsLoggedIn") or
            /// plain method names. Each call reads the dictionary again, so a test can change an
            /// answer between calls, as the static-pages and adult-content tests do.
            /// </summary>
            public Dictionary<string, object> Values = new Dictionary<string, object>();
            /// <summary>
            /// Every invocation is recorded in order, getters included, so tests filter by name
            /// before checking arguments.
            /// </summary>
            public List<(string Name, object[] Args)> Calls = new List<(string, object[])>();
            /// <summary>
            /// DispatchProxy.Create returns one instance that is both the T proxy and this
            /// Fake&lt;T&gt;; casting through object reaches Values and Calls on that same
            /// instance.
            /// </summary>
            public static (T Object, Fake<T> Fake) Create() { var o = DispatchProxy.Create<T, Fake<T>>(); return (o, (Fake<T>)(object)o); }
            protected override object Invoke(MethodInfo method, object[] args)
            {
                Calls.Add((method.Name, args));
                // "get_IsLoggedIn" becomes "IsLoggedIn", while "GetApplicationLanguage" stays as
                // it is. A setter keeps its "set_" name.
                var key = method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.Name;
                // A key that is present but holds null still answers null, because TryGetValue
                // succeeds; the static-pages test uses this to blank the culture. Only a missing
                // key falls back to the base fake.
                return Values.TryGetValue(key, out var v) ? v : base.Invoke(method, args);
            }
        }

        [Fact]
        public void StaticPages_AreTheFooterEntriesOfTheAppLanguageWithAbsoluteAddresses()
        {
            var (localization, fake) = Fake<ILocalizationService>.Create();
            fake.Values["GetApplicationCultureInfo"] = new CultureInfo("pt-PT");
            fake.Values["GetApplicationLanguage"] = "pt";
            var manager = new BootstrapCmsManager(localization);
            var response = new BootstrapResponse
            {
                Cms = new Dictionary<string, List<PageContentInfoResult>>
                {
                    ["footer-pt"] = new List<PageContentInfoResult>
                    {
                        new PageContentInfoResult { Codename = "terms", Title = "Termos", Lead = "http://portal.example/terms" },
                        new PageContentInfoResult { Codename = "broken", Title = "X", Lead = "not a url" },
                    },
                    ["footer-en"] = new List<PageContentInfoResult> { new PageContentInfoResult { Codename = "en", Title = "Terms", Lead = "http://portal.example/en" } },
                }
            };

            // Only the "footer-pt" list is used, so the "footer-en" entry is ignored. Of its two
            // entries, the one whose Lead "not a url" cannot be read as an address is dropped,
            // which leaves exactly one page.
            var pages = manager.GetStaticPages(response);

            var page = Assert.Single(pages);
            Assert.Equal("terms", page.Codename);
            // The page's address is built from the entry's Lead.
            Assert.Equal(new Uri("http://portal.example/terms"), page.Uri);
            // With no application culture, no page is returned; the second assertion shows that a
            // response with no Cms gives an empty result rather than an exception.
            fake.Values["GetApplicationCultureInfo"] = null;
            Assert.Empty(manager.GetStaticPages(response));
            Assert.Empty(manager.GetStaticPages(new BootstrapResponse()));
        }

        [Fact]
        public void AdultContent_IsReportedChangedUntilTheNewUserStateIsTaken()
        {
            var (users, userFake) = Fake<IUserManager>.Create();
            var (parental, parentalFake) = Fake<IParentalControlManager>.Create();
            userFake.Values["IsLoggedIn"] = false;
            userFake.Values["UserInfo"] = new UserInfo();
            parentalFake.Values["ParentalControl"] = new ParentalControl { IsParentalControlEnabled = true };
            var manager = new AdultContentManager(parental, users);

            // The first call for a key reports a change and also records the current state, so an
            // identical second call reports none.
            Assert.True(manager.HasUserStateChanged("vods"));   // first sight of the key
            Assert.False(manager.HasUserStateChanged("vods"));

            userFake.Values["IsLoggedIn"] = true;               // logs in with parental control on
            userFake.Values["UserInfo"] = new UserInfo { UserId = "7" };
            Assert.True(manager.HasUserStateChanged("vods"));
            // The new state is not stored by asking; the answer stays true until UpdateUserState
            // takes it for this key.
            Assert.True(manager.HasUserStateChanged("vods"));   // still changed: not taken yet
            manager.UpdateUserState("vods");
            Assert.False(manager.HasUserStateChanged("vods"));

            // Turning parental control off changes the state just as a login does.
            parentalFake.Values["ParentalControl"] = new ParentalControl { IsParentalControlEnabled = false };
            Assert.True(manager.HasUserStateChanged("vods"));
        }

        /// <summary>
        /// Only DoPostAsync and SetApiBaseUrl record what they are given; the GET and raw-send
        /// paths throw, so the test fails if the ping uses them.
        /// </summary>
        private class RecordingHttpClient : IHttpClientService
        {
            public string ApiBaseUrl { get; private set; }
            public ApiRequestData Posted;
            public Task<ApiResponseWrapper<TOut>> DoGetAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData) where TOut : Dordenor.Common.ServiceResponse => throw new NotSupportedException();
            public Task<ApiResponseWrapper<TOut>> DoPostAsync<TArgs, TOut>(ApiRequestData<TArgs> requestData) where TOut : Dordenor.Common.ServiceResponse
            {
                Posted = requestData;
                return Task.FromResult(new ApiResponseWrapper<TOut>());
            }
            public Task<ApiResponseWrapper<TOut>> DoSendRequestAsync<TOut>(System.Net.Http.HttpRequestMessage reqMsg, ApiRequestData requestData) where TOut : Dordenor.Common.ServiceResponse => throw new NotSupportedException();
            public void SetApiBaseUrl(string apiBaseUrl) => ApiBaseUrl = apiBaseUrl;
            public void SetTimeout(TimeSpan timeout) { }
        }

        [Fact]
        public async Task CapPing_GoesToTheSessionAddressSplitIntoHostVersionAndPath()
        {
            var http = new RecordingHttpClient();
            var cap = new CapApiService(http) { CapBaseUrl = "http://cap.example/v2/session/ping" };

            await cap.PingAsync(new PingArgs());

            Assert.Equal("http://cap.example/", http.ApiBaseUrl);
            var request = Assert.IsType<ApiRequestData<PingArgs>>(http.Posted);
            Assert.Equal("v2/", request.ApiVersion);
            Assert.Equal("session/ping", request.TargetUrl);
        }

        /// <summary>
        /// The indexer returns the one tracker for any key, but TryGetValue finds it only for
        /// Youbora.
        /// </summary>
        private class OneTracker : Autofac.Features.Indexed.IIndex<TrackerType, ITrackingService>
        {
            public ITrackingService Tracker;
            public ITrackingService this[TrackerType key] => Tracker;
            /// <summary>
            /// The assignment sets value first, and the comparison with null then decides the
            /// result.
            /// </summary>
            public bool TryGetValue(TrackerType key, out ITrackingService value) => (value = key == TrackerType.Youbora ? Tracker : null) != null;
        }

        [Fact]
        public void TurningThePhoneDuringPlay_TellsTheTrackersWhetherThePlayerIsFullscreen()
        {
            var (tracker, fake) = Fake<ITrackingService>.Create();
            var manager = new TrackersManager(Fake<ISettingsManager>.Create().Object, null, new OneTracker { Tracker = tracker }, null, null);

            manager.OnOrientationChange(VellaTix.Sdk.Abstractions.Definitions.PageOrientation.Landscape);
            manager.OnOrientationChange(VellaTix.Sdk.Abstractions.Definitions.PageOrientation.Portrait);

            // Landscape gives SetIsFullscreen(true) and Portrait gives SetIsFullscreen(false), in
            // call order.
            Assert.Equal(new object[] { true, false }, fake.Calls.Where(c => c.Name == "SetIsFullscreen").Select(c => c.Args[0]));
        }
    }
}
