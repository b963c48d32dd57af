/*
 * Holds a login reply: a ServiceResponse plus token, user id, token expiry and return URL. Each
 * property is serialized under a short JSON key such as "lt". It is marked Obsolete.
 */
using System;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Obsolete("Do usunięcia w momencie z kontrolerami : BelberelDemoAccountController.cs - NIE DOPISYWAC nowych rzeczy")]
    public class LoginResponse : ServiceResponse
    {
        [JsonProperty(PropertyName = "lt")]
        public string Token { get; set; }

        [JsonProperty(PropertyName = "id")]
        public int UserId { get; set; }

        /// <summary>
        /// The expiry is a DateTimeOffset, so the serialized value keeps its UTC offset.
        /// </summary>
        [JsonProperty(PropertyName = "ltet")]
        public DateTimeOffset TokenExpirationTime { get; set; }

        [JsonProperty(PropertyName = "rurl")]
        public string ReturnUrl { get; set; }
    }
}
