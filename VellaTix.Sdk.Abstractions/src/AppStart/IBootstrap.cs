/*
 * Configures the engine at startup from app settings and startup modules; because of params, a
 * caller may pass no modules and the method then gets an empty array.
 */
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.AppStart
{
    public interface IBootstrap
    {
        Task ConfigureEngineAsync(AppSettings appSettings, params IStartupModule[] modulesToLoad);
    }
}
