using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.Services
{
    /// <summary>
    /// Container for <see cref="AppData"/> - this is the general base.
    /// For example, if <see cref="AppConfiguration"/> derives from <see cref="AppData"/>,
    /// you should prefer to inject and use <see cref="AppData"/> and cast to <see cref="AppConfiguration"/>
    /// where necessary.
    /// </summary>
    public interface IAppDataContainer
    {
        /// <summary>
        /// Injected as the base type; cast it to a derived type only where that type is needed.
        /// </summary>
        AppData Data { get; }
    }

    /// <summary>
    /// Generic version of <see cref="IAppDataContainer"/>. Allows you to inject and use directly T.
    /// </summary>
    public interface IAppDataContainer<T> where T : AppData
    {
        T Data { get; }
    }
}
