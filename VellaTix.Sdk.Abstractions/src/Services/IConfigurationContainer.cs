/*
 * Exposes the app configuration, either as the base AppConfiguration or, through the covariant
 * generic form, as a typed T.
 */
using AppConfiguration = Dordenor.Sdk.Abstractions.Data.AppConfiguration;
namespace VellaTix.Sdk.Abstractions.Services
{
    using Data;

    public interface IConfigurationContainer
    {
        AppConfiguration Configuration { get; } 
    }

    public interface IConfigurationContainer<out T> where T : AppConfiguration
    {
        T Configuration { get; } 

        /// <summary>
        /// Of returns a container typed as another AppConfiguration subtype that has a
        /// parameterless constructor.
        /// </summary>
        IConfigurationContainer<TBase> Of<TBase> () where TBase : AppConfiguration, new();
    }
}
