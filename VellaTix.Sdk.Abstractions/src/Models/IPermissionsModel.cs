/*
 * Applies a permission response; isUserLoggedIn is null when the caller omits the login state.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IPermissionsModel
    {
        public void SetPermissions(PermissionResponse itemPermission, bool? isUserLoggedIn = null);
    }
}
