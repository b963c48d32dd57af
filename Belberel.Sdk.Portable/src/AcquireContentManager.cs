/*
 * Requests playback access for a content codename and passes the outcome to the handlers the
 * caller supplies. CallAcquireContentAsync may first register the device again, then calls the
 * player API and hands the response to the response handler with two branches. The success branch
 * parses playback data, checks the cap signature and sets up the cap session unless access is
 * free, calls the success handler, then applies default subtitles and audio. The error branch
 * dispatches on the API result code. The shouldRepeatRequestFromInvalidDeviceKeyError flag carries
 * state between calls: result code 9122 sets it and triggers one nested retry, and the success
 * branch clears it.
 */
using System;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive.Concurrency;

using VellaTix.Sdk.Portable.TracksManagers;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;

using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Data;

using Dordenor.Video.Contracts;
using Dordenor.ContentAccessProvider.Messages;
using VellaTix.Sdk.Portable.Sentry.Data;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class AcquireContentManager : IAcquireContentManager
    {
        protected readonly IAudioManager audioManager;
        protected readonly IAcquireContentParser acquireContentParser;
        protected readonly IBlockedAuditionOnPlayerManager blockedAuditionOnPlayerManager;
        protected readonly ICapService capService;
        protected readonly IDevicesService devicesService;
        protected readonly IPlayerApiService playerApiService;
        protected readonly IPlayerErrorHandler playerErrorHandler;
        protected readonly IPlayerManagerService playerManagerService;
        protected readonly IPlayerLogic playerLogic;
        protected readonly IResponseHandler responseHandler;
        protected readonly ISentryClient sentryClient;
        protected readonly DrmDescription drmDescription;
        protected readonly ISubtitlesManager subtitlesManager;

        /// <summary>
        /// Set by a 9122 result before the nested retry and cleared only in the success branch.
        /// While it is true, the next call registers the device first, and the closing HTTP error
        /// callback is held back.
        /// </summary>
        protected bool shouldRepeatRequestFromInvalidDeviceKeyError;

        public AcquireContentManager(
            IAudioManager audioManager,
            IAcquireContentParser acquireContentParser,
            IBlockedAuditionOnPlayerManager blockedAuditionOnPlayerManager,
            ICapService capService,
            IDevicesService devicesService,
            IPlayerApiService playerApiService,
            IPlayerErrorHandler playerErrorHandler,
            IPlayerManagerService playerManagerService,
            IPlayerLogic playerLogic,
            IResponseHandler responseHandler,
            ISentryClient sentryClient)
        {
            this.audioManager = audioManager;
            this.acquireContentParser = acquireContentParser;
            this.blockedAuditionOnPlayerManager = blockedAuditionOnPlayerManager;
            this.capService = capService;
            this.devicesService = devicesService;
            this.playerApiService = playerApiService;
            this.playerErrorHandler = playerErrorHandler;
            this.playerManagerService = playerManagerService;
            this.playerLogic = playerLogic;
            this.responseHandler = responseHandler;
            this.sentryClient = sentryClient;
            // Resolved through the player manager service at construction rather than injected
            // like the other dependencies.
            subtitlesManager = playerManagerService.Resolve<ISubtitlesManager>();
        }

        public async System.Threading.Tasks.Task CallAcquireContentAsync(string codename, bool isLive, Func<System.Threading.Tasks.Task> httpErrorHandler, Func<PlaybackData, System.Threading.Tasks.Task> successHandler, Func<string, System.Threading.Tasks.Task> capSessionLimitHandler, bool isFreeAccess)
        {
            // Runs only after a 9122 result. A failed registration ends the call with no callback
            // at all, unless access is free, in which case the request goes ahead anyway.
            if (shouldRepeatRequestFromInvalidDeviceKeyError)
            {
                var result = await devicesService.RegisterDeviceAsync();
                if (!isFreeAccess && !result)
                {
                    return;
                }
            }

            // DeviceId is read here, after any registration above has finished.
            var response = await playerApiService.AcquireContentAsync(new AcquireContentV2Args { Id = new Dordenor.Common.ExternalEntityIdentifier() { Codename = codename }, DeviceKey = devicesService.DeviceId });

            await responseHandler.HandleAsync(response, async () =>
                {
                    sentryClient.AddTrail(new Dordenor.Sdk.Portable.Sentry.Data.Breadcrumb("player.ac") { Level = BreadcrumbLevel.Info });

                    // Cleared before parsing, so a later call skips device registration even if
                    // the steps below stop early.
                    shouldRepeatRequestFromInvalidDeviceKeyError = false;
                    var playbackData = await acquireContentParser.ParseAcquireContentAsync(response.ApiResponse);
                    // For free access the signature check and cap setup are skipped. A bad
                    // signature reports an error and returns before the success handler runs.
                    if (!isFreeAccess)
                    {
                        if (!capService.VerifyAcquireContentSignature(response.ApiResponse))
                        {
                            await playerErrorHandler.HandleErrorAsync(PlayerError.InvalidCapAcquireContentSignature, playerErrorHandler.FormatErrorString(PlayerError.InvalidCapAcquireContentSignature, "sdk.capInitError"));
                            return;
                        }

                        blockedAuditionOnPlayerManager.HideMessageOnPlayer();

                        SetupCapManager(response.ApiResponse.Cap, isLive);
                    }

                    // When sleeping, the success handler and the default tracks are skipped. The
                    // check at the end of the method then invokes the HTTP error handler.
                    if (StateManager.IsSleeping)
                    {
                        return;
                    }

                    // Runs before the default subtitles and audio are set from AdditionalInfo.
                    await successHandler.Invoke(playbackData);

                    subtitlesManager.SetDefaultSubtitles(response.ApiResponse.AdditionalInfo);

                    audioManager.SetDefaultAudio(response.ApiResponse.AdditionalInfo);
                },
                async () =>
                {
                    // Stays 0 when the response or its Result is missing. In that case the error
                    // string gets no code suffix; code 9811, for example, gives the API message
                    // plus " (9811)".
                    var code = 0;

                    if (response.ApiResponse != null && response.ApiResponse.Result != null)
                    {
                        code = response.ApiResponse.Result.Code;
                    }

                    // Code 9506 only shows the blocked message on the player and reports no error.
                    if (code == 9506)
                    {
                        blockedAuditionOnPlayerManager.ShowMessageOnPlayer("isBlackouted");
                        return;
                    }

                    var errorString = playerErrorHandler.FormatApiErrorString(code) + (code == 0 ? string.Empty : string.Format(" ({0})", code));

                    if (code == 9811)
                    {
                        await capSessionLimitHandler.Invoke(errorString);
                    }
                    else if (code == 9122 && !shouldRepeatRequestFromInvalidDeviceKeyError)
                    {
                        // The flag is set before recursing, so the nested call registers the
                        // device first. A second 9122 inside it fails the !flag test and falls to
                        // the generic error.
                        shouldRepeatRequestFromInvalidDeviceKeyError = true;
                        await CallAcquireContentAsync(codename, isLive, httpErrorHandler, successHandler, capSessionLimitHandler, isFreeAccess);
                    }
                    else
                    {
                        await playerErrorHandler.HandleErrorAsync(PlayerError.InvalidAcquireContentResponse, errorString);
                    }
                });

            // Runs after the response handler, so it can follow the error branch. It also fires
            // when sleeping, even after a successful response. A failed status is ignored while a
            // 9122 retry is still flagged.
            if (StateManager.IsSleeping ||
                (response.StatusCode != VellaTix.Sdk.Abstractions.Data.RequestStatusCode.Success && !shouldRepeatRequestFromInvalidDeviceKeyError))
            {
                await httpErrorHandler.Invoke();
            }
        }

        private void SetupCapManager(CAPSessionInfo capSessionInfo, bool isLive)
        {
            capService.SetupCapManager(capSessionInfo, playerErrorHandler.HandleErrorAsync, () =>
                {
                    // The cap manager receives a progress callback that returns the player's
                    // current progress as an int for VOD and -1 for live content.
                    return !isLive
                        ? Convert.ToInt32(playerLogic.GetProgress())
                        : -1;
                });
        }
    }
}
