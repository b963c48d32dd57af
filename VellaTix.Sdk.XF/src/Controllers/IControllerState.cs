/*
 * Pair of callbacks, OnSleep and OnResume, for controller state changes.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    public interface IControllerState
    {
        void OnSleep();
        void OnResume();
    }
}
