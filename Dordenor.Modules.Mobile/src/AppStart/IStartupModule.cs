/*
 * Declares the contract of an Autofac startup module: a name, optional string file definitions,
 * and an async start action given a lifetime scope.
 */
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using Dordenor.Modules.Mobile.Data;

namespace Dordenor.Modules.Mobile.AppStart
{
    public interface IStartupModule : IModule
    {
        string ModuleName { get; }

        StringFileDefinition[] StringFilesDefinitions { get; }

        Task OnModuleStartActionAsync(ILifetimeScope scope);
    }
}
