/*
 * Contract for fetching authentication data asynchronously and for logging out; neither method
 * takes arguments.
 */
using System.Threading.Tasks;
using Belberel.Social.Abstractions.Data;

namespace Belberel.Social.Abstractions.Services
{
    public interface IAuthHelperService
    {
        Task<AuthenticationData> RetrieveAuthenticationDataAsync();

        Task LogoutAsync();
    }
}
