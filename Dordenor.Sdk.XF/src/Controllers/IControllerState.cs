/*
 * Contract for controllers to react to app sleep and resume.
 */
namespace Dordenor.Sdk.XF.Controllers
{
    public interface IControllerState
    {
        void OnSleep();
        void OnResume();
    }
}
