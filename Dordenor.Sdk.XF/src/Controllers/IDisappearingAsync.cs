/*
 * Awaitable variant of IDisappearing for asynchronous disappearing work.
 */
namespace Dordenor.Sdk.XF.Controllers
{
    using System.Threading.Tasks;

    public interface IDisappearingAsync
    {
        Task OnDisappearingAsync();
    }
}
