/*
 * Declares the Azure sign-in operations; each resolves to an AzureUserContext whose IsLoggedOn
 * reports whether a user ended up signed in.
 */
using Belberel.Social.Azure.XF.Infrastructure;
using Microsoft.Identity.Client;
using System.Threading.Tasks;

namespace Belberel.Social.Azure.XF.Services
{
    public interface IAzureAuthenticationService
    {
        Task<AzureUserContext> BackgroundSingInAsync();

        Task<AzureUserContext> SignInAsync();

        Task<AzureUserContext> ResetPasswordAsync();

        Task<AzureUserContext> SignOutAsync();
    }
}
