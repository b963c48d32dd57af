/*
 * Parental-control checks: a synchronous one on an AssetLiveData, plus asynchronous lock checks
 * and locked-content lookups by asset id.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IRestrictedContentPermissionService
	{
		bool IsParentalControlEnabled(AssetLiveData asset);

		Task<bool>IsChannelLockedAsync(string assetId);

		Task<IRestrictedContent> GetLockedContentResultAsync(string assetId);
	}
}
