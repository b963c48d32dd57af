/*
 * Exposes app data in a plain form and in a generic form constrained to AppData; the generic form
 * does not extend the plain one.
 */
using VellaTix.Sdk.Abstractions.Data;
using AppData = Dordenor.Sdk.Abstractions.Data.AppData;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAppDataContainer
    {
        AppData Data { get; }
    }

    public interface IAppDataContainer<T> where T : AppData
    {
        T Data { get; }
    }
}
