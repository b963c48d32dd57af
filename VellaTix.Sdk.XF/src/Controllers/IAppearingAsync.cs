/*
 * Asynchronous counterpart of IAppearing, returning a Task callers can await.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Controllers
{
    public interface IAppearingAsync
    {
        Task OnAppearingAsync();
    }
}
