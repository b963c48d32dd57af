/*
 * Contract for social logout, whose task yields a bool outcome.
 */
using System.Threading.Tasks;

namespace Belberel.Social.Abstractions.Services
{
    public interface ISocialLoginService
    {
        Task<bool> LogoutAsync();
    }
}
