/*
 * Reads the Azure AD B2C sign-in settings from the settings manager once, in the constructor, and
 * exposes them as read-only values. Whether Azure sign-in is enabled comes from a separate SDK
 * configuration flag.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using Belberel.Social.Abstractions.Data;
using Belberel.Social.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AzureConfigService : IAzureConfigService
    {
        public AzureConfigService(ISettingsManager settingsManager, IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, AppSettings appSettings)
        {
            // Enabled is set from the SDK configuration flag alone, even when the B2C settings are
            // missing.
            IsAzureEnabled = configurationContainer.Configuration.HasOAuthExternalLoginPage;
            var config = settingsManager.GetSetting<AzureB2CConfig>("Authentication.External.DefaultAzureB2CConfig");

            if (config != null)
            {
                AzureADB2CHostname = config.AzureADB2CHostname;
                ClientId = config.ClientId;
                Policies = config.Policies;
                Scopes = config.Scopes;
                Tenant = config.Tenant;
            }
            else
            {
                // Without settings, Policies is still a non-null empty dictionary, so GetPolicy
                // returns null instead of failing; the other values stay null.
                Policies = new Dictionary<string, string>();
            }

        }

        /// <summary>
        /// Rebuilt on each read from the hostname and tenant, under the "tfp" path.
        /// </summary>
        public string AuthorityBase => $"https://{AzureADB2CHostname}/tfp/{Tenant}/";
        public string AzureADB2CHostname { get; }
        public string ClientId { get; }
        public bool IsAzureEnabled { get; }
        public IDictionary<string, string> Policies { get; }
        public IEnumerable<string> Scopes { get; }
        public string Tenant { get; }

        public string IosKeyChainGroup { get; } = "com.microsoft.adalcache";

        public string GetPolicy(string policyType)
        {
            // An unknown policy type leaves policy at its default, so null is returned.
            this.Policies.TryGetValue(policyType, out string policy);
            return policy;
        }
    }
}
