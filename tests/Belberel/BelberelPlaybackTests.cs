/*
 * Tests two parts of Belberel playback with real AcquireContentManager and CapService objects
 * wired to recording fakes. The first test feeds the manager fixed acquire-content answers. A
 * correctly signed answer reaches the play callback with the parsed data. A wrongly signed one
 * goes to the error handler as InvalidCapAcquireContentSignature, and result code 9506 only shows
 * a message on the player. The second test drives CapService against CapServer, which signs its
 * ping answers. It shows that a repeated counter and a bad signature each reach the error
 * callback, with different errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Belberel.Sdk.Portable.Services.Implementations;
using Dordenor.Common;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.TracksManagers;
using Xunit;
using static Tests.Belberel.BelberelServicesRulesTests;
using static Tests.Belberel.BelberelUserManagerTests;
using CAPSessionInfo = Dordenor.ContentAccessProvider.Messages.CAPSessionInfo;
using ISentryClient = Dordenor.Sdk.Portable.Services.ISentryClient;

namespace Tests.Belberel
{
    /// <summary>
    /// Playing a stream: the acquire-content answer is only played when its signature matches the
    /// stream addresses and the app's CAP key.
    /// </summary>
    public class BelberelPlaybackTests
    {
        /// <summary>
        /// Secret shared by the answers built here and the CapService under test; a signature
        /// matches only when both sides use it.
        /// </summary>
        private const string CapKey = "test-cap-key";

        /// <summary>
        /// Builds a successful HTTP answer with one media file in two formats. A null signature
        /// means a correct one: the SHA-1 of both URLs concatenated in order, followed by the key.
        /// A non-zero code marks the service result as failed with that code.
        /// </summary>
        private static ApiResponseWrapper<AcquireContentResponseV2> Answer(string signature, int code = 0)
        {
            var urls = new[] { "https://cdn.example/a/manifest.mpd", "https://cdn.example/a/master.m3u8" };
            var response = new AcquireContentResponseV2
            {
                MediaFiles = new[] { new MediaFileResult { Formats = urls.Select(u => new MediaFormatResult { Url = u }).ToList() } },
                Signature = signature ?? Sha1(string.Concat(urls) + CapKey),
                Result = new ServiceResponse.ServiceResult(code == 0, code),
            };
            return new ApiResponseWrapper<AcquireContentResponseV2> { ApiResponse = response, StatusCode = RequestStatusCode.Success };
        }

        /// <summary>
        /// Lowercase hex with two digits per byte, 40 characters for a SHA-1 hash.
        /// </summary>
        private static string Sha1(string text) =>
            string.Concat(SHA1.HashData(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));

        [Fact]
        public async Task AcquiredStream_IsPlayedOnlyWithAValidSignature_AndABlackoutOnlyShowsTheMessage()
        {
            // Plain fake for dependencies the test never inspects; every call gets the base fake's
            // answer.
            T F<T>() where T : class => Fake<T>.Create().Object;
            var (playerApi, playerApiFake) = Fake<IPlayerApiService>.Create();
            var (errors, errorsFake) = Fake<IPlayerErrorHandler>.Create();
            var (blocked, blockedFake) = Fake<IBlockedAuditionOnPlayerManager>.Create();
            var (parser, parserFake) = Fake<IAcquireContentParser>.Create();
            var (playerScope, playerScopeFake) = Fake<IPlayerManagerService>.Create();
            var (devices, devicesFake) = Fake<IDevicesService>.Create();
            // The parser's answer is fixed, so Assert.Same below proves that the manager hands on
            // this exact object.
            var parsed = new PlaybackData(default, "https://drm.example/license", null, false, new List<PlaybackItem>());
            parserFake.Values["ParseAcquireContentAsync"] = Task.FromResult(parsed);
            playerScopeFake.Values["Resolve"] = F<ISubtitlesManager>();
            devicesFake.Values["DeviceId"] = "device-1";
            // One handler instance is shared by CapService and the manager.
            var handler = new PassThroughResponseHandler();
            var cap = new CapService(new AppSettings { CapSecretKey = CapKey }, blocked, F<ICapApiService>(), F<IStringsService>(), handler, F<ISettingsManager>());
            var manager = new AcquireContentManager(F<IAudioManager>(), parser, blocked, cap, devices, playerApi, errors, playerScope, F<IPlayerLogic>(), handler, F<ISentryClient>());
            var played = new List<PlaybackData>();
            // Records the data instead of starting a player.
            Task Play(PlaybackData data) { played.Add(data); return Task.CompletedTask; }

            playerApiFake.Values["AcquireContentAsync"] = Task.FromResult(Answer(null));
            await manager.CallAcquireContentAsync("movie-1", false, () => Task.CompletedTask, Play, _ => Task.CompletedTask, false);
            Assert.Same(parsed, Assert.Single(played));
            // The id passed in must reach the API call as the argument's Codename.
            Assert.Equal("movie-1", ((AcquireContentV2Args)playerApiFake.Calls.Last(c => c.Name == "AcquireContentAsync").Args[0]).Id.Codename);
            Assert.DoesNotContain(errorsFake.Calls, c => c.Name == "HandleErrorAsync");

            played.Clear();
            // Signed over a different URL with the right key, so it cannot match the hash of the
            // answer's own addresses.
            playerApiFake.Values["AcquireContentAsync"] = Task.FromResult(Answer(Sha1("https://elsewhere.example/x.mpd" + CapKey)));
            await manager.CallAcquireContentAsync("movie-1", false, () => Task.CompletedTask, Play, _ => Task.CompletedTask, false);
            Assert.Empty(played);
            Assert.Equal(PlayerError.InvalidCapAcquireContentSignature, errorsFake.Calls.Single(c => c.Name == "HandleErrorAsync").Args[0]);

            // With result code 9506 and the flag true, nothing is played and only the message
            // isBlackouted is shown on the player.
            playerApiFake.Values["AcquireContentAsync"] = Task.FromResult(Answer(null, code: 9506));
            await manager.CallAcquireContentAsync("match-1", true, () => Task.CompletedTask, Play, _ => Task.CompletedTask, false);
            Assert.Empty(played);
            Assert.Equal("isBlackouted", blockedFake.Calls.Single(c => c.Name == "ShowMessageOnPlayer").Args[0]);
        }
        // The CAP server: answers each ping with the counter it is given (or a fixed one) and signs the answer.
        private class CapServer : ICapApiService
        {
            public List<PingArgs> Pings = new List<PingArgs>();
            /// <summary>
            /// When set, every answer carries this counter instead of echoing the request's, so the
            /// client sees an old counter.
            /// </summary>
            public int? FixedCounter;
            /// <summary>
            /// Replaces the signature with "00", which cannot equal a 40-digit SHA-1 hex string.
            /// </summary>
            public bool BadSignature;
            public string CapBaseUrl { private get; set; }
            public TimeSpan CapTimeout { private get; set; }
            public Task<ApiResponseWrapper<PingResponse>> PingAsync(PingArgs args)
            {
                Pings.Add(args);
                var answer = new PingResponse { Counter = FixedCounter ?? args.Counter, PlaybackCondition = 0, Result = new ServiceResponse.ServiceResult(true, 0) };
                // Hashes the session id, the sent counter, the answered counter, status, duration,
                // progress, playback condition and result code, then the key, all concatenated
                // without separators.
                answer.Signature = BadSignature ? "00" : Sha1($"{args.SessionId}{args.Counter}{answer.Counter}{args.Status}{args.DurationSeconds}{args.ProgressSeconds}{answer.PlaybackCondition}{answer.Result.Code}{CapKey}");
                return Task.FromResult(new ApiResponseWrapper<PingResponse> { ApiResponse = answer, StatusCode = RequestStatusCode.Success });
            }
        }

        [Fact]
        public async Task CapPings_AreSigned_AndAnswersWithABadSignatureOrAnOldCounterStopPlayback()
        {
            T F<T>() where T : class => Fake<T>.Create().Object;
            var server = new CapServer();
            var cap = new CapService(new AppSettings { CapSecretKey = CapKey }, F<IBlockedAuditionOnPlayerManager>(), server, F<IStringsService>(), new PassThroughResponseHandler(), F<ISettingsManager>());
            var errors = new List<PlayerError>();
            // The last delegate supplies the progress, 42 seconds, that each ping carries. Setup
            // is run again before the bad-signature case so that case starts from a new setup
            // after the counter error.
            void Setup() => cap.SetupCapManager(
                new CAPSessionInfo { SessionId = "s1", CAPPublicUrl = "http://cap.example/v1/ping", CAPIntervalSeconds = 600, CAPRetryCount = 1, CAPConnectionTimeoutSeconds = 5 },
                (error, _) => { errors.Add(error); return Task.CompletedTask; },
                () => 42);

            Setup();
            await cap.HandlePlayAsync();
            var ping = Assert.Single(server.Pings);
            // The first ping after setup carries counter 1, status Play and progress 42 from the
            // delegate.
            Assert.Equal((1, EventType.Play, 42), (ping.Counter, ping.Status, ping.ProgressSeconds));
            // The request signature covers session id, counter, status, duration and progress,
            // then the key. It is lowercased before comparing, so either hex case passes.
            Assert.Equal(Sha1($"s1{ping.Counter}{ping.Status}{ping.DurationSeconds}{ping.ProgressSeconds}{CapKey}"), ping.Signature.ToLowerInvariant());
            Assert.Empty(errors);

            // The next ping sends a later counter but gets 1 back, and the service reports this as
            // PlayerError.Cap.
            server.FixedCounter = 1;                      // the next answer repeats the old counter
            await cap.HandlePlayAsync();
            Assert.Equal(new[] { PlayerError.Cap }, errors);

            errors.Clear();
            Setup();
            server.FixedCounter = null;
            server.BadSignature = true;
            await cap.HandlePlayAsync();
            // A bad answer signature is reported as Unspecified, not as Cap.
            Assert.Equal(new[] { PlayerError.Unspecified }, errors);
            await cap.HandleStopAsync();
        }
    }
}
