/*
 * Async app-start steps: start with a bootstrap, continue to the main page, and reset navigation.
 */
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.AppStart
{
	public interface IStartActions
	{
		Task StartAppAsync(IBootstrap bootstrap);

		Task ContinueToMainPageAsync();

		Task ResetNavigationAsync();
	}
}
