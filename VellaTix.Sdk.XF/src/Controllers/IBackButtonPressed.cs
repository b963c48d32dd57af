/*
 * Back-button hook that returns a bool result to its caller.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    public interface IBackButtonPressed
    {
        bool OnBackButtonPressed();
    }
}
