/*
 * Result of an external connect, returning UserData from the authentication contracts.
 */
using Dordenor.Authentication.Contracts.Messages;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class ExternalConnectResult : ServiceResultBase
    {
        public UserData UserData { get; set; }
    }
}
