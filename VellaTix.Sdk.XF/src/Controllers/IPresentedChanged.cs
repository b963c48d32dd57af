/*
 * Callback that receives the new presented state as a bool.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    public interface IPresentedChanged
    {
        void OnPresentedChanged(bool isPresented);
    }
}
