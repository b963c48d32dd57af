/*
 * Exposes the app configuration, either as the base AppConfiguration or as a derived type T.
 */
using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IConfigurationContainer
    {
        AppConfiguration Configuration { get; }
    }

    public interface IConfigurationContainer<T> where T : AppConfiguration
    {
        T Configuration { get; }

        /// <summary>
        /// Of returns a container typed to another AppConfiguration type TBase, which must have a
        /// parameterless constructor.
        /// </summary>
        IConfigurationContainer<TBase> Of<TBase>() where TBase : AppConfiguration, new();
    }
}
