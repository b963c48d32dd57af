/*
 * A synchronous OnDisappearing callback for its implementers.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    public interface IDisappearing
    {
        void OnDisappearing();
    }
}
