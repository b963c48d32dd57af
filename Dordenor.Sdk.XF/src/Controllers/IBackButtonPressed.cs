/*
 * Contract for a controller to handle back button presses, returning bool.
 */
namespace Dordenor.Sdk.XF.Controllers
{
    public interface IBackButtonPressed
    {
        bool OnBackButtonPressed();
    }
}
