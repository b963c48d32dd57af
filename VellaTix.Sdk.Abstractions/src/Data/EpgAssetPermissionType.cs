/*
 * Kind of permission on an EPG asset: live, PPV, recording or catch-up.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum EpgAssetPermissionType
    {
        Live,
        Ppv,
        Recording,
        Catchup
    }
}
