/*
 * Exposes a ControlDispose method that is separate from IDisposable.
 */
namespace VellaTix.Sdk.XF.Controls
{
    public interface IControlDisposable
    {
        void ControlDispose();
    }
}
