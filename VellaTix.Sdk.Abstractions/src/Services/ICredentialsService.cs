/*
 * Stores and reads user credentials asynchronously: a whole container, or a user name and password
 * with optional custom fields, plus password updates and custom property lookups.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Definitions;

    public interface ICredentialsService
    {
        Task<CredentialsContainer> GetCredentialsAsync();

        Task SaveCredentialsAsync(CredentialsContainer credentials);

        Task SaveCredentialsAsync(string userName, string password);

        Task SaveCredentialsAsync(string userName, string password, IDictionary<string, string> customFields);

        Task UpdatePasswordAsync(string newPassword);

        Task<string> GetCustomPropertyAsync(string key);

        Task<IDictionary<string, string>> ReadAllCustomPropertiesAsync();

        /// <summary>
        /// Deletion is the only synchronous member.
        /// </summary>
        void DeleteCredentials();
    }
}
