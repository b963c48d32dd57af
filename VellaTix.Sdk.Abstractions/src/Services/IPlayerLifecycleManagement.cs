using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerLifecycleManagement
    {
        /// <summary>
        /// Entry point for OnSleep event.
        /// </summary>
        Task OnSleepAsync();

        /// <summary>
        /// Entry point for OnResume event.
        /// </summary>
        Task OnResumeAsync();
    }
}
