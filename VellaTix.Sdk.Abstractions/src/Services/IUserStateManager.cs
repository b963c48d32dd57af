/*
 * Per-key user-state settings with a change check and an update, plus a page-keyed check and
 * update for outdated region-related data.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IUserStateManager
	{
		UserStateSettings GetUserStateSettings(string settingsKey);
		
		bool HasUserStateChanged(string settingsKey);
		void UpdateUserState(string settingsKey);

		bool HasOutdatedDataRelatedWithRegion(string pageKey);
		void UpdateInfoAboutDataRelatedWithRegion(string pageKey);
	}
}
