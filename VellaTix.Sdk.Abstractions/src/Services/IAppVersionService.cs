/*
 * Shows a toast with the given length.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAppVersionService
    {
        void ToastShow(ToastLength toastLength);
    }
}
