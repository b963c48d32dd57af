using System.Threading.Tasks;

namespace Belberel.Sdk.Abstractions.Services
{
    /// <summary>
    /// Handles a login refused because the account has no e-mail address (code 10533).
    /// </summary>
    public interface IAuthenticationErrorHandler
    {
        Task<bool> HandleMissingEmailAsync();
    }
}
