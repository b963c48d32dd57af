/*
 * One synchronous check that takes an asset's live data and its SeriesTileDto and returns a
 * PermissionResponse.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISeriesAssetPermissionService
	{
		PermissionResponse CheckSeriesAssetPermissions(AssetLiveData asset, SeriesTileDto tileDto);
	}
}
