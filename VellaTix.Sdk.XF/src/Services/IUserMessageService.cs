/*
 * Fetches user messages, optionally including read ones, and marks messages as read by a single id
 * or by an id list. It also adds push messages and combines fetching with marking as read, where
 * the profile message list is null by default.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.XF.Services
{
    public interface IUserMessageService
    {
        void AddPushUserMessage(MessageResult pushMessage);
        Task GetUserMessagesAndMarkAsReadAsync(List<MessageResult> profileMessages = null);
        Task<GetUserMessagesResponse> GetUserMessagesAsync(bool getReadMassages);
        Task<bool> SetMessagesAsReadAsync(int messageId);
        Task<bool> SetMessagesAsReadAsync(List<int> messagesIdsList);
    }
}
