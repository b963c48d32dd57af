/*
 * Holds the user fields sent to Sentry, with snake-case JSON names and null fields left out of the
 * output.
 */
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Sentry.Data
{
    public class SentryUser
    {
        public SentryUser(string userId, string ipAddress)
        {
            // Email and Username are not set here and stay null, so they are omitted unless
            // assigned later.
            Id = userId;
            IpAddress = ipAddress;
        }

        public static SentryUser GetUser(ISentryUserFactory factory)
        {
            // Without a factory there is no user, and callers get null instead of an exception.
            if (factory is null)
            {
                return null;
            }

            return factory.Create();
        }

        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "ip_address", NullValueHandling = NullValueHandling.Ignore)]
        public string IpAddress { get; set; }

        [JsonProperty(PropertyName = "username", NullValueHandling = NullValueHandling.Ignore)]
        public string Username { get; set; }
    }
}
