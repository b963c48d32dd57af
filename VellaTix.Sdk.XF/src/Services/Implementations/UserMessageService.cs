/*
 * Gathers user messages, hands them to an optional notification handler, and marks them as read on
 * the server. Push messages are queued through AddPushUserMessage, then drained by
 * GetUserMessagesAndMarkAsReadAsync, which merges them with either caller-supplied profile
 * messages or, if the token is valid, messages fetched from the API. Every server call goes
 * through the response handler, and each result keeps its default value unless the handler runs
 * the success callback.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class UserMessageService : IUserMessageService
    {
        private readonly INavigationService navigationService;
        private readonly ITokenManager tokenManager;
        private readonly ILifetimeScope scope;
        private readonly IResponseHandler responseHandler;
        private readonly IBelberelUserApiService belberelUserApiService;
        private readonly INotificationMessageService notificationMessageService;
        /// <summary>
        /// Push messages queued between drains; every call to GetUserMessagesAndMarkAsReadAsync
        /// empties this list.
        /// </summary>
        private readonly List<MessageResult> messagesFromPush;

        public UserMessageService(
            INavigationService navigationService,
            ITokenManager tokenManager,
            ILifetimeScope scope,
            IResponseHandler responseHandler,
            IBelberelUserApiService belberelUserApiService
        )
        {
            this.navigationService = navigationService;
            this.tokenManager = tokenManager;
            this.messagesFromPush = new List<MessageResult>();
            this.scope = scope;
            this.belberelUserApiService = belberelUserApiService;
            this.responseHandler = responseHandler;
            // ResolveOptional returns null when no implementation is registered, so the null check
            // at the dispatch step is required.
            this.notificationMessageService = scope.ResolveOptional<INotificationMessageService>();
        }

        public void AddPushUserMessage(MessageResult pushMessage)
        {
            this.messagesFromPush.Add(pushMessage);
        }

        public async Task GetUserMessagesAndMarkAsReadAsync(List<MessageResult> profileMessages = null)
        {
            var allMessages = new List<MessageResult>();
            // Only queued push messages with Id -1 are passed on; the rest are dropped when the
            // queue is cleared below.
            var assetsFromPush = messagesFromPush.Where(p => p.Id == -1);
            allMessages.AddRange(assetsFromPush);
            // When the caller supplies profile messages, no network fetch happens, even if the
            // token is valid.
            if (profileMessages != null)
            {
                allMessages.AddRange(profileMessages);
            }
            else if (tokenManager.TokenValidity == TokenValidity.Valid)
            {
                var networkUserMessages = await GetUserMessagesAsync(false);
                if (networkUserMessages != null && networkUserMessages.Messages != null)
                {
                    allMessages.AddRange(networkUserMessages.Messages);
                }
            }

            // Clears the queue whether or not any message was kept or fetched.
            messagesFromPush.Clear();

            if (this.notificationMessageService != null)
            {
                await notificationMessageService.HandleMessagesAsync(allMessages);
            }

            if (allMessages.Any() && tokenManager.TokenValidity == TokenValidity.Valid)
            {
                // Only positive ids are sent, so the Id -1 push messages are never marked as read.
                // For ids -1, 5 and 9, the request contains 5 and 9.
                await SetMessagesAsReadAsync(allMessages.Where(c => c.Id > 0).Select(c => c.Id).ToList());
            }
        }

        public async Task<GetUserMessagesResponse> GetUserMessagesAsync(bool getReadMassages)
        {
            // Stays an empty response unless the response handler runs the success callback.
            var returnValue = new GetUserMessagesResponse();
            var response =
                await belberelUserApiService.GetUserMessagesAsync(new GetUserMessagesArgs
                {
                    IncludeRead = getReadMassages
                });
            
            // The callback copies the API payload into returnValue.
            await responseHandler.HandleAsync(response,
                () => { returnValue = response.ApiResponse; });
            
            return returnValue;
        }

        public async Task<bool> SetMessagesAsReadAsync(int messageId)
        {
            // Wraps the single id in a list and uses the batch overload.
            return await SetMessagesAsReadAsync(new List<int> {messageId});
        }

        public async Task<bool> SetMessagesAsReadAsync(List<int> messagesIdsList)
        {
            // Becomes true only if the response handler runs the success callback; otherwise the
            // method returns false.
            var returnValue = false;
            var response =
                await belberelUserApiService.MarkAsReadAsync(new MarkAsReadArgs
                {
                    MessagesIds = messagesIdsList
                });
            
            await responseHandler.HandleAsync(response,
                () => { returnValue = true; });
            
            return returnValue;
        }
    }
}
