/*
 * Synchronous permission checks. The two network checks take the asset plus the EPG and program
 * tile DTOs, while the local check needs only the asset.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IRecordingPermissionService
	{
		bool CheckNetworkPvrPermission(AssetLiveData asset, IEpgProgramTileDto epgTileDto, IProgramTileDto programTileDto);
		bool CheckSeriesNetworkPvrPermission(AssetLiveData asset, IEpgProgramTileDto epgTileDto, IProgramTileDto programTileDto);
		bool CheckLocalPvrPermission(AssetLiveData asset);
	}
}
