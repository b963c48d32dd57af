/*
 * Asynchronous counterpart of IDisappearing, returning an awaitable Task.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Controllers
{
    public interface IDisappearingAsync
    {
        Task OnDisappearingAsync();
    }
}
