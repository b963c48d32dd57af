/*
 * Request to end user sessions, giving the current token, a refresh token and a device key. The
 * response is empty.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class RevokeUserSessionsArgs : IUserArgs
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public string DeviceKey { get; set; }
    }

    public class RevokeUserSessionsResponse : ServiceResponse
    {
    }
}
