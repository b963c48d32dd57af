/*
 * One synchronous check of an asset's live data against its VellaTixVodTileDto, returning a
 * PermissionResponse.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IVodAssetPermissionService
	{
		PermissionResponse CheckVodAssetPermissions(AssetLiveData asset, VellaTixVodTileDto vodTileDto);
	}
}
