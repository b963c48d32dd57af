using Newtonsoft.Json;

namespace VellaTix.Sdk.Portable.Sentry.Data
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Sentry.Data.SentryUser (018).
    public class SentryUser
    {
        public SentryUser(string userId, string ipAddress)
        {
            Id = userId;
            IpAddress = ipAddress;
        }

        public static SentryUser GetUser(ISentryUserFactory factory)
        {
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
