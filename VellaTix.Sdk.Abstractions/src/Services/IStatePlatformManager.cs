/*
 * Handlers for the app going to sleep and for the app resuming.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IStatePlatformManager
	{
		void OnSleep();

		void OnResume();
	}
}
