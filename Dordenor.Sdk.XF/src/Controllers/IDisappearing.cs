/*
 * Contract for a controller to run work when its page disappears.
 */
namespace Dordenor.Sdk.XF.Controllers
{
    public interface IDisappearing
    {
        void OnDisappearing();
    }
}
