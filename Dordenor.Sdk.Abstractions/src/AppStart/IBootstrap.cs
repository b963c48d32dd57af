/*
 * Declares the startup contract. Engine configuration runs asynchronously from app settings and
 * any number of startup modules, and tag plugins can be registered at any count.
 */
using System.Threading.Tasks;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.AppStart
{
	public interface IBootstrap
	{
		Task ConfigureEngineAsync(AppSettings appSettings, params IStartupModule[] modulesToLoad);

		void RegisterTagPlugins(params ITagPlugin[] tagPlugins);
	}
}
