/*
 * Takes a concrete List of MessageResult and handles all of the messages asynchronously in one
 * call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface INotificationMessageService
    {
        Task HandleMessagesAsync(List<MessageResult> messages);
    }
}
