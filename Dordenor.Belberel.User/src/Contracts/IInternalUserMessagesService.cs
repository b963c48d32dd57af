/*
 * Extends the token-based messages contract with internal overloads that take a resolved user id,
 * plus cache clearing and a lookup of a message definition's recipients.
 */
using Dordenor.Belberel.User.Contracts.Messages;
using System.Collections.Generic;

namespace Dordenor.Belberel.User.Contracts
{
    public interface IInternalUserMessagesService : IUserMessagesService
    {
        GetUserMessagesResponse GetUserMessages(string platformCodename, int userId, bool includeRead);

        MarkAsReadResponse MarkAsRead(int userId, List<int> messagesIds);

        /// <summary>
        /// Takes only a message definition id, not a user id, unlike MarkAsRead.
        /// </summary>
        MarkAsUnreadResponse MarkAsUnread(int messageDefinitonId);

        void ClearMessageDefinitionCache();

        void ClearUserMessageStatusCache(int userId, int messageDefinitionId);

        List<TargetDeviceResult> GetMessageRecipients(int messageDefinitionId);
    }
}
