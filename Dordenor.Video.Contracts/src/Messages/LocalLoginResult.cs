using System;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result of a local login; the token fields matter only when IsAuthenticated is true.
    /// </summary>
    public class LocalLoginResult : ServiceResultBase
    {
        public bool IsAuthenticated { get; set; }

        public string TokenValue { get; set; }

        public DateTimeOffset TokenExpirationTime { get; set; }

        /// <summary>
        /// Nullable, so it stays empty when no user was resolved.
        /// </summary>
        public int? UserId { get; set; }

        /// <summary>
        /// If login succeeded and user is be new then this property should be set to true. THis covers registration
        /// with activation process. For example, if the push notification are to be sent.
        /// </summary>
        public bool IsNew { get; set; }
    }
}
