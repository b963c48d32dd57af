/*
 * Answers two access questions: whether the user holds any product in a package, and which
 * recording and catch-up options a channel offers. Package rights go to the transactions service
 * only when the token manager reports a valid token. Otherwise the answer is false and no call is
 * made. Recording rights fetch the whole channel list from the PVR API and let the response
 * handler run a success callback. That callback copies the matching channel's flags into a fresh
 * RecordingRights object.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Dordenor.Video.Pvr.Messages;
using TokenValidity = VellaTix.Sdk.Abstractions.Data.TokenValidity;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ContentRightsService : IContentRightsService
    {
        protected readonly IResponseHandler responseHandler;
        protected readonly ITokenManager tokenManager;

        protected readonly IPvrApiService pvrApiService;
        protected readonly IUserTransactionsService userTransactionsService;

        public ContentRightsService(
            IResponseHandler responseHandler,
            ITokenManager tokenManager,
            IPvrApiService pvrApiService,
            IUserTransactionsService userTransactionsService)
        {
            this.responseHandler = responseHandler;
            this.tokenManager = tokenManager;
            this.pvrApiService = pvrApiService;
            this.userTransactionsService = userTransactionsService;
        }

        /// <inheritdoc />
        public async Task<bool> GetPackageRightsAsync(string[] productCodenames)
        {
            var hasRightsToPackage = false;

            // For any token state other than Valid, no request is sent and the method returns
            // false.
            if (tokenManager.TokenValidity == TokenValidity.Valid)
            {
                hasRightsToPackage = await userTransactionsService.CheckIsAnyProductAvailableAsync(productCodenames);
            }

            return hasRightsToPackage;
        }

        public async Task<RecordingRights> GetRecordingRightsAsync(string channelCodename)
        {
            var returnValue = new RecordingRights();

            var recordingResponse =
                await this.pvrApiService.GetChannelsAsync(
                    new GetChannelsArgs()
                );

            // returnValue is filled only inside the success callback. If the handler treats the
            // response as a failure, or no channel's CodeName equals channelCodename exactly, the
            // caller gets a default-constructed RecordingRights.
            await this.responseHandler
                .HandleAsync(
                    recordingResponse,
                    apiSuccessAction: () =>
                    {
                        // If several channels share the codename, the first one in the returned
                        // list wins.
                        var channelRecord = recordingResponse.ApiResponse.Channels
                            .Where(channel => channel.CodeName == channelCodename)
                            .FirstOrDefault();

                        if (channelRecord != null)
                        {
                            returnValue.IsCatchable = channelRecord.Catchupable;
                            returnValue.IsOnDemandNetworkRecording = channelRecord.OnDemandRecording;
                            returnValue.IsOnDemandLocalRecording = channelRecord.OnDemandLocalRecording;
                        }
                    });

            return returnValue;
        }
    }
}
