/*
 * Settable bag of Azure AD B2C settings with no defaults or checks, so each property stays null
 * until it is assigned.
 */
using System.Collections.Generic;

namespace Belberel.Social.Abstractions.Data
{
    public class AzureB2CConfig
    {
        public string AzureADB2CHostname { get; set; }

        public string ClientId { get; set; }

        public IDictionary<string, string> Policies { get; set; }

        public IEnumerable<string> Scopes { get; set; }

        public string Tenant { get; set; }
    }
}
