/*
 * Contract with one asynchronous check of the user's product version.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IRefreshPermissionServices
    {
        Task CheckUserProductVersionAsync();
    }
}
