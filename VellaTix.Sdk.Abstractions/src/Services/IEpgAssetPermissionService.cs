/*
 * Checks permissions for an EPG asset from its live data, a Realm object and the channel status.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using Data;
    using LiveData;
    using Realms;

    public interface IEpgAssetPermissionService
    {
        PermissionResponse CheckEpgAssetPermissions(AssetLiveData asset, RealmObject realmObject, ChannelStatusResponse channelStatus);
    }
}
