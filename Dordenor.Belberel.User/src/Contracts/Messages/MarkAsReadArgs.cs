/*
 * Token-identified request that lists the ids of the messages to mark as read.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class MarkAsReadArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public List<int> MessagesIds { get; set; }
    }
}
