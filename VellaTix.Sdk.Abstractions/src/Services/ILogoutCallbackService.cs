/*
 * A single asynchronous hook, OnLogoutAsync, for work tied to logout.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ILogoutCallbackService
    {
        Task OnLogoutAsync();
    }
}
