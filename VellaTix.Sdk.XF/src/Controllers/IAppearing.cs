/*
 * A synchronous OnAppearing callback for its implementers.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    public interface IAppearing
    {
        void OnAppearing();
    }
}
