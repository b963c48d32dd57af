/*
 * Decides whether catch-up is allowed for a program, given its live data and its tile.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using LiveData;
    using Contracts.DataTransferObjects;

    public interface ICatchupPermissionService
    {
        bool CheckCatchupPermission(AssetLiveData program, IProgramTileDto tileDto);
    }
}
