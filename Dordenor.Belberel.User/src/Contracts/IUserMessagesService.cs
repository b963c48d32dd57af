/*
 * Token-based contract for fetching a user's messages and marking them as read.
 */
using Dordenor.Belberel.User.Contracts.Messages;

namespace Dordenor.Belberel.User.Contracts
{
    public interface IUserMessagesService
    {
        GetUserMessagesResponse GetUserMessages(GetUserMessagesArgs args);

        MarkAsReadResponse MarkAsRead(MarkAsReadArgs args);
    }
}
