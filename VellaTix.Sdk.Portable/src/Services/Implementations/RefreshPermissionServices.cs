/*
 * Implements the refresh-permission service with a product-version check that does nothing and
 * completes immediately.
 */
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RefreshPermissionServices : IRefreshPermissionServices
    {
        public Task CheckUserProductVersionAsync()
        {
            return Task.FromResult(0);
        }
    }
}
