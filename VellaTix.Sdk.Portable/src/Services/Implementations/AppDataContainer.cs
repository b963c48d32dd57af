/*
 * Wraps an AppData instance so it can be injected, and offers a typed view of the same data for
 * callers that need a derived AppData type.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using AppData = Dordenor.Sdk.Abstractions.Data.AppData;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AppDataContainer : IAppDataContainer, Dordenor.Sdk.Abstractions.Services.IAppDataContainer
    {
        public AppDataContainer(AppData appData)
        {
            this.Data = appData;
        }

        public AppData Data { get; }
    }

    public class AppDataContainer<T> : IAppDataContainer<T>, Dordenor.Sdk.Abstractions.Services.IAppDataContainer<T>
        where T : AppData
    {
        public AppDataContainer(IAppDataContainer appDataContainer)
        {
            // The `as` cast gives null when the held data is not a T, so Data can be null even
            // though the source container holds data.
            Data = appDataContainer.Data as T;
        }

        public T Data { get; }
    }
}
