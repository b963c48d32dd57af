/*
 * Turns a database file name into the file path to use for it.
 */
namespace Dordenor.Sdk.Portable.Services
{
    public interface ISqLiteService
    {
        string GetDbFilePath(string filename);
    }
}
