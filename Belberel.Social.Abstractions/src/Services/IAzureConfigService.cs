/*
 * Read-only view of Azure B2C settings, with a policy lookup by type and a flag saying whether
 * Azure is enabled.
 */
using System.Collections.Generic;

namespace Belberel.Social.Abstractions.Services
{
    public interface IAzureConfigService
    {
        string GetPolicy(string policyType);

        string AuthorityBase { get; }

        string AzureADB2CHostname { get; }

        string ClientId { get; }

        string IosKeyChainGroup { get; }

        bool IsAzureEnabled { get; }

        IDictionary<string, string> Policies { get; }

        IEnumerable<string> Scopes { get; }

        string Tenant { get; }
    }
}
