using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// Refreshes the stored permissions (playable, recordable...) of one asset after a change
    /// such as a recording being scheduled.
    /// </summary>
    public interface ILiveDataPermissions
    {
        Task UpdatePermission(string assetId);
    }
}
