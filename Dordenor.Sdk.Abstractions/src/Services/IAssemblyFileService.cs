/*
 * Loads a named file from an assembly path as type T.
 */
namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IAssemblyFileService
    {
        T LoadFileFromAssembly<T>(string assemmblyPath, string filename);
    }
}
