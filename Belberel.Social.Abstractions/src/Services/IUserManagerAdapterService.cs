/*
 * Contract for account operations: authenticate, log in again, log out and register, with success
 * reported as a bool where a result is returned.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belberel.Social.Abstractions.Services
{
    public interface IUserManagerAdapterService
    {
        Task<bool> AuthenticateAsync(
            string login,
            string password,
            IDictionary<string, string> additionalInfo,
            bool saveCredentials);

        Task<bool> LogInAgainAsync();

        Task LogoutAsync();

        /// <summary>
        /// Callers may omit additionalInfo, so implementations can receive null for it.
        /// </summary>
        Task<bool> RegisterAsync(
            string email,
            string password,
            IDictionary<string, bool> agreements,
            IDictionary<string, string> additionalInfo = null);

    }
}
