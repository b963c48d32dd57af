/*
 * Legacy login reply that adds a user token, a user id, a token expiry and a return URL to
 * ServiceResponse. Each is serialized under a short JSON name set by a Newtonsoft.Json attribute.
 */
using System;
using Dordenor.Common;
using Newtonsoft.Json;

namespace VellaTix.Messages
{
    [Obsolete("Do usunięcia w momencie z kontrolerami : BelberelDemoAccountController.cs - NIE DOPISYWAC nowych rzeczy")]
    public class LoginResponse : ServiceResponse
    {
        /// <summary>
        /// Token użytkownika
        /// </summary>
        [JsonProperty(PropertyName = "lt")]
        public string Token { get; set; }

        /// <summary>
        /// Identyfikator użytkownika
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int UserId { get; set; }

        /// <summary>
        /// Serialized as "ltet", the same name AuthenticateResponse uses for its expiry, just as
        /// "lt" and "id" match there too, so both replies share these JSON fields.
        /// </summary>
        [JsonProperty(PropertyName = "ltet")]
        public DateTimeOffset TokenExpirationTime { get; set; }

        /// <summary>
        /// URL to go after login
        /// </summary>
        [JsonProperty(PropertyName = "rurl")]
        public string ReturnUrl { get; set; }
    }
}
