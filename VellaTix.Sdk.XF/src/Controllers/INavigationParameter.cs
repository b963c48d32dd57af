/*
 * Receives a parameter typed as object, so any value, including null, may arrive.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    public interface INavigationParameter
    {
        void SetParameter(object parameter);
    }
}
