/*
 * Fixes the recommendation template before delegating the similar-asset lookup to the base
 * service. Every asset type picks the same small-photo EPG template, including Undefined and any
 * value the switch doesn't list. The returned tiles therefore depend only on the tile ID, that
 * template and the requested count.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;

namespace Beltetec.Portable.Services.Implementations
{
	public class BeltetecSimilarAssetsService : SimilarAssetsService
	{
		public BeltetecSimilarAssetsService(IRecommendationApiService recommendationApiService, 
			IResponseHandler responseHandler,
			ITileModelFactory tileModelFactory,
			IPermissionService permissionService,
			IUserManager userManager) : base(recommendationApiService, 
				responseHandler, 
				tileModelFactory, 
				permissionService,
				userManager)
		{
		}

		public override async Task<IList<IBaseTileModel>> GetSimilarTilesForAssetAsync(string tileId,
			AssetType assetType,
			bool isInVodsCollection,
			int numberOfTiles)
		{
			string assetTemplate;
			switch (assetType)
			{
				case AssetType.EpgPast:
				case AssetType.EpgLive:
				case AssetType.EpgFuture:
					assetTemplate = "recommended-epg-asset-small-photo";
					break;
				case AssetType.Undefined:
					assetTemplate = "recommended-epg-asset-small-photo";
					break;

				default:
					assetTemplate = "recommended-epg-asset-small-photo";
					break;
			}

			// Calls the base overload that takes a template name instead of an asset type, so this
			// override does not call itself.
			return await base.GetSimilarTilesForAssetAsync(tileId, assetTemplate, numberOfTiles);
		}
	}
}
