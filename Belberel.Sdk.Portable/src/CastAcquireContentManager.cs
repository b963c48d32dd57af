/*
 * Asks the player API to acquire content for a Cast session by codename and device key. A
 * successful response becomes Cast DRM data: the first Widevine license URL and custom data, and
 * the first MPEG-DASH URL of the first media file. Error 9122 makes it register the device again
 * and retry once; other errors go to the player error handler, and the call returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services;
using Dordenor.Video.Contracts;
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class CastAcquireContentManager : ICastAcquireContentManager
    {
        protected readonly IResponseHandler responseHandler;
        protected readonly IPlayerApiService playerApiService;
        protected readonly IPlayerErrorHandler playerErrorHandler;
        protected readonly IDevicesService devicesService;
        protected readonly ISentryClient sentryClient;
        /// <summary>
        /// Set after a 9122 error and cleared on success. While it is set, the next call registers
        /// the device before requesting, and a second 9122 is reported instead of retried.
        /// </summary>
        protected bool shouldRepeatRequestFromInvalidDeviceKeyError;

        public CastAcquireContentManager(
            IResponseHandler responseHandler,
            IPlayerApiService playerApiService,
            IPlayerErrorHandler playerErrorHandler,
            IDevicesService devicesService,
            ISentryClient sentryClient)
        {
            this.responseHandler = responseHandler;
            this.playerApiService = playerApiService;
            this.playerErrorHandler = playerErrorHandler;
            this.devicesService = devicesService;
            this.sentryClient = sentryClient;
        }

        public async Task<CastDrmData> CallCastAcquireContentAsync(string codename)
        {
            CastDrmData castDrmData = null;

            // If the pending registration fails, no request is made and null is returned.
            if (shouldRepeatRequestFromInvalidDeviceKeyError && !await devicesService.RegisterDeviceAsync())
            {
                return castDrmData;
            }

            var response = await playerApiService.AcquireContentAsync(new AcquireContentV2Args
            {
                Id = new ExternalEntityIdentifier { Codename = codename },
                DeviceKey = devicesService.DeviceId
            });

            // Both handlers are async so the handler awaits the repeated request below, whose
            // answer is this call's.
            await responseHandler.HandleAsync(response, async () =>
            {
                shouldRepeatRequestFromInvalidDeviceKeyError = false;
                castDrmData = ParseAcquireContentResponse(response.ApiResponse);
            }, async () =>
            {
                int errorCode = 0;
                if (response.ApiResponse != null && response.ApiResponse.Result != null)
                {
                    errorCode = response.ApiResponse.Result.Code;
                }
                // The message is the formatted error text, followed by the code in parentheses
                // when the code is nonzero. Code 42 gives the text plus " (42)", while code 0,
                // also used when the response has no result, adds nothing.
                string acErrorMessage = $"{playerErrorHandler.FormatApiErrorString(errorCode)}" +
                                        $"{(errorCode == 0 ? string.Empty : $" ({errorCode})")}";

                // handle race condition when registering device 
                if (errorCode == 9122 && !shouldRepeatRequestFromInvalidDeviceKeyError)
                {
                    shouldRepeatRequestFromInvalidDeviceKeyError = true;
                    // The recursive call sees the flag set, so it registers the device first and
                    // cannot recurse again; its result becomes this call's result.
                    castDrmData = await CallCastAcquireContentAsync(codename);
                }
                else
                {
                    await playerErrorHandler.HandleErrorAsync(PlayerError.AcquireContentError, acErrorMessage);
                }
            });

            return castDrmData;
        }

        private CastDrmData ParseAcquireContentResponse(AcquireContentResponseV2 response)
        {
            var cd = new CastDrmData();

            // Only the first Widevine entry is used; with no DRM info, or none for Widevine, the
            // license fields stay null.
            var widevine = response.DrmInfo?.FirstOrDefault(d => d.DrmSystem == DrmSystemType.Widevine);

            if (widevine != null)
            {
                cd.WidevineLicenseUrl = widevine.LicenseServerUrl;
                cd.WidevineCustomData = widevine.DrmChallengeCustomData;
            }

            // Expects at least one media file and reads only the first; with no DASH format,
            // MpegDashUrl stays null.
            var mpegDash = response.MediaFiles[0]?.Formats?.FirstOrDefault(mp => mp.Type == MediaFileFormatType.MpegDash);

            if (mpegDash != null)
            {
                cd.MpegDashUrl = mpegDash.Url;
            }
            
            // The breadcrumb records the chosen DASH URL and whether the response carried CAP
            // info.
            sentryClient.AddTrail(new Breadcrumb("player.cast.ac")
            {
                Level = BreadcrumbLevel.Info,
                Data = new Dictionary<string, string>
                {
                    {"dash_url", cd.MpegDashUrl },
                    {"cap_enabled", (response.Cap != null).ToString() }
                }
            });

            return cd;
        }
    }
}
