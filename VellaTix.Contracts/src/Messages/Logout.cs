/*
 * Logout request carrying the session token. The response adds nothing beyond ServiceResponse.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class LogoutArgs
    {
        public string Token { get; set; }
    }

    public class LogoutResponse : ServiceResponse
    {
    }
}
