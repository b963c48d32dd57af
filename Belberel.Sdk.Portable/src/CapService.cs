/*
 * Runs the CAP session for one playback. It verifies the signature on acquire-content data. Once
 * SetupCapManager has supplied session info and callbacks, it sends signed pings on Play, Pause
 * and Stop and on a repeating timer, then checks each response's counter, signature and playback
 * condition. A one-second timer adds up played seconds, which are sent as the duration, while the
 * progress callback supplies the position. Sleep and resume calls track a deadline after which the
 * next ping becomes a Stop. Public handlers queue on one static semaphore, and the counters and
 * flags go through one lock because timer callbacks run on pool threads.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using VellaTix.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Dordenor.Video.Contracts;
using Plugin.Connectivity;
using Timer = System.Timers.Timer;
using Utils = VellaTix.Sdk.Portable.Utils;
using CAPSessionInfo = Dordenor.ContentAccessProvider.Messages.CAPSessionInfo;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class CapService : ICapService
    {
        private readonly AppSettings appSettings;
        private readonly IBlockedAuditionOnPlayerManager blockedAuditionOnPlayerManager;
        private readonly ICapApiService capApiService;
        private readonly IStringsService stringsService;
        private readonly IResponseHandler responseHandler;
        /// <summary>
        /// Once started, fires every CAPIntervalSeconds and sends a timed ping carrying the current
        /// event type.
        /// </summary>
        private readonly Timer dtCapPingTimer;
        /// <summary>
        /// Ticks every second while playback runs; each tick adds one to
        /// SessionPlaybackTimeSeconds.
        /// </summary>
        private readonly Timer dtTimeElapsedTimer;
        private int sessionPlaybackTimeSeconds;
        private int capPingRequestCounter;
        private int capPingResponseCounter;
        private bool isPingInProgress;
        private bool hasCapErrorOccured;
        private bool isCapActive;
        private bool isAppSleeping;
        private CAPSessionInfo capSessionInfo;
        private Func<PlayerError, object, Task> playbackErrorHandler;
        private Func<int> progressHandler;
        private EventType currentEventType = EventType.Stop;
        /// <summary>
        /// PlaybackCondition from the last verified ping response, kept so that truncation is
        /// reported only when the condition changes.
        /// </summary>
        private int previousPlaybackCondition = 0;
        private DateTimeOffset capAppSleepPingDateTimeOffset;
        /// <summary>
        /// Seconds of sleep allowed before a ping turns into a Stop. The constructor replaces this
        /// default with the configured value, whose own fallback is also 900.
        /// </summary>
        private readonly int capAppSleepPingIntervalSeconds = 900;

        /// <summary>
        /// The property wrappers below take this lock for every read and write of the counters,
        /// flags and event type, and for reading the sleep deadline.
        /// </summary>
        private readonly object locker = new object();

        public CapService(
            AppSettings appSettings,
            IBlockedAuditionOnPlayerManager blockedAuditionOnPlayerManager,
            ICapApiService capApiService,
            IStringsService stringsService,
            IResponseHandler responseHandler,
            ISettingsManager settingsManager)
        {
            this.appSettings = appSettings;
            this.blockedAuditionOnPlayerManager = blockedAuditionOnPlayerManager;
            this.capApiService = capApiService;
            this.dtCapPingTimer = new Timer();
            this.dtTimeElapsedTimer = new Timer();
            this.responseHandler = responseHandler;
            this.stringsService = stringsService;

            this.capAppSleepPingIntervalSeconds =
                settingsManager.GetSetting<int>("Belberel.Player.Mobile.Config.CapAppSleepPingInterval", 900);

            // Timer handlers are attached once, here; SetupCapManager only changes the ping
            // interval and resets state.
            SetupPingTimer();
            SetupTimeElapsedTimer();
        }

        private bool IsCapAppSleepPingTimeExceeded
        {
            get
            {
                var capAppSleepPingTimeExceeded = false;
                lock(locker)
                {
                    // If no sleep was ever recorded, the deadline is the default DateTimeOffset,
                    // so this comparison is true.
                    capAppSleepPingTimeExceeded = (DateTimeOffset.Now > capAppSleepPingDateTimeOffset);
                }
                return capAppSleepPingTimeExceeded;
            }
        }

        private int SessionPlaybackTimeSeconds
        {
            get { 
                var spts = 0;
                lock (locker)
                {
                    spts = sessionPlaybackTimeSeconds;
                }
                return spts;
            }
            set
            {
                lock(locker)
                {
                    sessionPlaybackTimeSeconds = value;
                }
            }
        }

        private int CapPingRequestCounter 
        { 
            get
            {
                var prc = 0;
                lock (locker)
                {
                    prc = capPingRequestCounter;
                }
                return prc;
            }
            set 
            { 
                lock(locker)
                {
                    capPingRequestCounter = value;
                }
            }
        }

        private int CapPingResponseCounter 
        { 
            get
            {
                var prc = 0;
                lock(locker)
                {
                    prc = capPingResponseCounter;
                }
                return prc;
            }
            set 
            { 
                lock(locker)
                {
                    capPingResponseCounter = value;
                }
            }
        }

        private bool IsPingInProgress
        {
            get 
            {
                var ipip = false;
                lock(locker)
                { 
                    ipip = isPingInProgress;
                }
                return ipip;
            }
            set 
            {
                lock(locker)
                {
                    isPingInProgress = value;
                }
            }
        }

        private bool HasCapErrorOccured
        {
            get 
            {
                var hcpo = false;
                lock(locker)
                {
                    hcpo = hasCapErrorOccured;
                }
                return hcpo;
            }
            set { lock(locker) { hasCapErrorOccured = value; } }
        }

        private bool IsCapActive
        {
            get 
            {
                var cap = false;
                lock(locker)
                {
                    cap = isCapActive;
                }
                return cap;
            }
            set { lock(locker) { isCapActive = value; } }
        }

        private EventType CurrentEventType
        { 
            get 
            {
                var et = EventType.Stop;
                lock(locker)
                {
                    et = currentEventType;
                }
                return et;
            }
            set
            {
                lock (locker)
                {
                    currentEventType = value;
                }
            }
        }

        public bool VerifyAcquireContentSignature(AcquireContentResponseV2 acquireContentData)
        {
            var mediaUrls = string.Empty;

            // URLs of every format of every media file are joined in list order with no separator.
            // With no media files the string is empty, and only the other fields and the secret
            // are hashed.
            if (acquireContentData.MediaFiles != null && acquireContentData.MediaFiles.Any())
            {
                mediaUrls = string.Concat(acquireContentData.MediaFiles.SelectMany(m => m.Formats.Select(f => f.Url)));
            }

            // A response with CAP info is checked against a hash that also covers the CAP settings
            // and session id; without CAP info, only the URLs and the secret are hashed.
            if (acquireContentData.Cap != null)
            {
                return VerifyAcquireContentSignatureCap(mediaUrls, acquireContentData.Cap, acquireContentData.Signature);
            }

            return VerifyAcquireContentSignatureNoCap(mediaUrls, acquireContentData.Signature);
        }

        public void SetupCapManager(
            CAPSessionInfo capSessionInfo,
            Func<PlayerError, object, Task> errorHandler,
            Func<int> progressHandler)
        {
            this.playbackErrorHandler = errorHandler;
            this.progressHandler = progressHandler;

            // Stops both timers and zeroes the counters and flags so each session starts from
            // nothing. Call this before the first HandlePlayAsync of every playback.
            StopTimeElapsedTimer();
            StopPingTimer();
            HasCapErrorOccured = false;
            SessionPlaybackTimeSeconds = 0;
            CapPingRequestCounter = 0;
            CapPingResponseCounter = 0;
            IsPingInProgress = false;
            previousPlaybackCondition = 0;

            this.capSessionInfo = capSessionInfo;
            // A null session turns every Handle method into a no-op until the next setup.
            IsCapActive = this.capSessionInfo != null;

            if (this.capSessionInfo != null)
            {
                capApiService.CapBaseUrl = this.capSessionInfo.CAPPublicUrl;
                // The timer interval is in milliseconds, so CAPIntervalSeconds 30 gives 30000.
                capApiService.CapTimeout = TimeSpan.FromSeconds(this.capSessionInfo.CAPConnectionTimeoutSeconds);
                dtCapPingTimer.Interval = TimeSpan.FromSeconds(this.capSessionInfo.CAPIntervalSeconds).TotalMilliseconds;
            }
        }

        public async Task HandlePlayAsync() 
        {
            if (!IsCapActive)
                return;

            await semaphoreSlim.WaitAsync();

            CurrentEventType = EventType.Play;
            // Play starts counting played seconds again; Pause and Stop halt the count, so
            // DurationSeconds measures playing time only.
            StartTimeElapsedTimer();
            StartOrRestartPingTimer();
            await CapPingAsync(1);

            semaphoreSlim.Release();
        }

        public async Task HandlePauseAsync() 
        {
            // Ignored until a ping has actually been sent this session. Because Pause and Stop
            // wait for that, and the timer starts only with Play or Pause, the first ping is
            // always a Play.
            if (!IsCapActive || CapPingRequestCounter == 0)
                return;

            await semaphoreSlim.WaitAsync();

            CurrentEventType = EventType.Pause;
            StopTimeElapsedTimer();
            StartOrRestartPingTimer();
            await CapPingAsync(1);

            semaphoreSlim.Release();
        }

        public async Task HandleStopAsync() 
        {
            if (!IsCapActive || CapPingRequestCounter == 0)
                return;

            await semaphoreSlim.WaitAsync();

            CurrentEventType = EventType.Stop;
            StopTimeElapsedTimer();
            // Stop halts both timers, so no timed ping follows the final Stop ping.
            StopPingTimer();
            await CapPingAsync(1);

            semaphoreSlim.Release();
        }

        public async Task HandleSleepAsync() 
        {
            if (!IsCapActive)
                return;

            await semaphoreSlim.WaitAsync();

            isAppSleeping = true;
            // With the default 900 seconds, a 16-minute sleep passes this deadline.
            capAppSleepPingDateTimeOffset = DateTimeOffset.Now + new TimeSpan(0, 0, capAppSleepPingIntervalSeconds);

            semaphoreSlim.Release();
        }

        public async Task<HandleResumeAppCapResult> HandleResumeAsync()
        {
            HandleResumeAppCapResult returnVal = new HandleResumeAppCapResult();

            if (!IsCapActive)
                return returnVal;

            await semaphoreSlim.WaitAsync();

            isAppSleeping = false;
            // Resume only reports whether the sleep deadline has passed; acting on it is left to
            // the caller.
            returnVal.IsCapAppSleepPingTimeExceeded = IsCapAppSleepPingTimeExceeded;
            
            semaphoreSlim.Release();

            return returnVal;
        }

        private bool VerifyAcquireContentSignatureCap(string mediaUrls, CAPSessionInfo cap, string signature)
        {
            // SHA-1 over the URLs, then the CAP URL, interval, retry count, retry seconds,
            // timeout, session id and secret, in this order with no separators; numbers enter as
            // decimal text. Both the hash and the signature are lowercased, so hex case does not
            // matter.
            var sha = Utils.CryptoUtil.GetSha1(mediaUrls + cap.CAPPublicUrl + cap.CAPIntervalSeconds + cap.CAPRetryCount + cap.CAPRetrySeconds + cap.CAPConnectionTimeoutSeconds + cap.SessionId + appSettings.CapSecretKey).ToLower();
            return FixedTimeEquals(sha, signature.ToLower());
        }

        private static bool FixedTimeEquals(string expected, string actual)
        {
            // Different lengths return at once. Equal lengths are compared over every character by
            // OR-ing the XOR of each pair, so the loop runs the same whether a mismatch comes
            // early or late. For ab against ac, diff ends as 'b'^'c' = 1, so the result is false.
            if (expected.Length != actual.Length)
                return false;

            var diff = 0;
            for (var i = 0; i < expected.Length; i++)
            {
                diff |= expected[i] ^ actual[i];
            }
            return diff == 0;
        }

        private string GeneratePingRequestSignature(PingArgs args)
        {
            // Signs the session id, counter, status name, duration, progress and secret, joined
            // with no separators; CapPingAsync uppercases this hex before sending.
            return Utils.CryptoUtil.GetSha1(
                args.SessionId +
                args.Counter +
                args.Status.ToString() +
                args.DurationSeconds +
                args.ProgressSeconds +
                appSettings.CapSecretKey);
        }

        private bool VerifyPingResponseSignature(PingArgs args, PingResponse response)
        {
            // Puts the response counter right after the request counter, and the playback
            // condition and result code right after progress, then appends the secret.
            var sha = Utils.CryptoUtil.GetSha1(
                args.SessionId +
                args.Counter +
                response.Counter +
                args.Status.ToString() +
                args.DurationSeconds +
                args.ProgressSeconds +
                response.PlaybackCondition +
                response.Result.Code +
                appSettings.CapSecretKey).ToLower();
            return FixedTimeEquals(sha, response.Signature.ToLower());
        }

        private async Task CapPingAsync(int tryNumber = 1)
        {
            // A ping already running, or an earlier CAP failure, suppresses new pings, so timer
            // ticks that overlap a slow request are dropped rather than queued.
            if (IsPingInProgress || HasCapErrorOccured)
                return;

            // Offline ticks return before the counters are touched, so the counters count only
            // pings actually sent.
            if (!CrossConnectivity.Current.IsConnected)
                return;

            // While the app has slept past its deadline, a ping is replaced by a Stop.
            // HandleStopAsync sets the event to Stop before pinging, so this branch does not run
            // again inside it.
            if (isAppSleeping && IsCapAppSleepPingTimeExceeded && this.CurrentEventType != EventType.Stop)
            {
                await HandleStopAsync();
                return;
            } 

            IsPingInProgress = true;

            // Rises by one for every ping sent, retries included, and is signed into the request.
            CapPingRequestCounter += 1;

            var args = new PingArgs
            {
                Counter = CapPingRequestCounter,
                DurationSeconds = SessionPlaybackTimeSeconds,
                ProgressSeconds = progressHandler(),
                SessionId = capSessionInfo.SessionId,
                Status = CurrentEventType
            };
            args.Signature = GeneratePingRequestSignature(args).ToUpper();

            var response = await capApiService.PingAsync(args);

            await responseHandler.HandleAsync<PingResponse>(response, () =>
            {
                // Replay check: a response counter must be greater than the number of responses
                // already handled. After two handled responses, a counter of 2 or less blocks all
                // further pings and reports a CAP error.
                if (response.ApiResponse.Counter <= CapPingResponseCounter) 
                {
                    HasCapErrorOccured = true;
                    playbackErrorHandler(PlayerError.Cap, null);
                    return;
                }

                if (!VerifyPingResponseSignature(args, response.ApiResponse)) 
                {
                    HasCapErrorOccured = true;
                    playbackErrorHandler(PlayerError.Unspecified, null);
                    return;
                }

                // The lowest bit of PlaybackCondition maps to VideoTruncated, reported only when
                // the condition changes to a value with that bit set: 0 to 1 reports, 1 to 1 does
                // not, and 1 to 3 reports again.
                if ((previousPlaybackCondition != response.ApiResponse.PlaybackCondition)
                    && (response.ApiResponse.PlaybackCondition & 1) == 1)
                {
                    playbackErrorHandler(PlayerError.VideoTruncated, null);
                }

                previousPlaybackCondition = response.ApiResponse.PlaybackCondition;
            }, () =>
            {
                if (response.ApiResponse.Result.Code == 9814)
                {
                    playbackErrorHandler(PlayerError.CapNoDevices, null);
                }
                else
                {
                    playbackErrorHandler(PlayerError.Unspecified, null);
                }
            }, () =>
            {
                // Retries only non-Stop pings with status code 800, 801 or 802 while tries remain.
                // With CAPRetryCount 3, tries 1 and 2 each schedule another after CAPRetrySeconds,
                // and a failed try 3 reports Unavailable.
                if (tryNumber < capSessionInfo.CAPRetryCount && args.Status != EventType.Stop)
                {
                    if (response.StatusCode == (RequestStatusCode)802 ||
                        response.StatusCode == (RequestStatusCode)800 ||
                        response.StatusCode == (RequestStatusCode)801)
                    {
                        // The retry runs in the background after the delay. This call therefore
                        // returns first and clears IsPingInProgress, which would otherwise make
                        // the retry's own guard reject it.
                        Task.Run(async () => {
                            await Task.Delay(capSessionInfo.CAPRetrySeconds * 1000);
                            tryNumber += 1;
                            await CapPingAsync(tryNumber);
                        });

                        return;
                    }
                }

                playbackErrorHandler(PlayerError.Unavailable, null);
            });

            // Counts every handled response whatever its outcome; the replay check compares
            // response counters against this value.
            CapPingResponseCounter += 1;

            IsPingInProgress = false;
        }

        private bool VerifyAcquireContentSignatureNoCap(string mediaUrls, string signature)
        {
            var sha = Utils.CryptoUtil.GetSha1(mediaUrls + appSettings.CapSecretKey).ToLower();
            return FixedTimeEquals(sha, signature.ToLower());
        }

        private void SetupPingTimer() 
        {
            // Each tick pings on a pool thread without taking the semaphore; overlapping ticks are
            // filtered out by IsPingInProgress.
            dtCapPingTimer.Elapsed += (sender, e) =>
            {
                Task.Run(async () => 
                {
                    await CapPingAsync(1);
                });
            };
        }

        private void StartOrRestartPingTimer()
        {
            if (dtCapPingTimer == null || HasCapErrorOccured)
                return ;

            // Stopping before starting restarts the countdown, so the next timed ping comes a full
            // interval after this event's immediate ping.
            StopPingTimer();
            dtCapPingTimer.Start();
        }

        private void StopPingTimer() {
            if (dtCapPingTimer == null)
                return ;

            if (dtCapPingTimer.Enabled) {
                dtCapPingTimer.Stop();
            }
        }

        private void SetupTimeElapsedTimer() 
        {
            dtTimeElapsedTimer.Interval = TimeSpan.FromSeconds(1).TotalMilliseconds;
            dtTimeElapsedTimer.Elapsed += (sender, e) =>
            {
                SessionPlaybackTimeSeconds += 1;
            };
        }

        private void StartTimeElapsedTimer()
        {
            // A running timer is left alone, which keeps its tick cadence. After a CAP error,
            // neither timer is started again.
            if (dtTimeElapsedTimer == null || dtTimeElapsedTimer.Enabled || HasCapErrorOccured)
                return;

            dtTimeElapsedTimer.Start();
        }

        private void StopTimeElapsedTimer() {
            if (dtTimeElapsedTimer == null)
                return ;

            if (dtTimeElapsedTimer.Enabled) {
                dtTimeElapsedTimer.Stop();
            }
        }

        /// <summary>
        /// Static, so Handle calls from every CapService instance wait on this single permit.
        /// </summary>
        static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
    }
}
