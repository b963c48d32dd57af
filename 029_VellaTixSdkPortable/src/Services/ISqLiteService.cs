namespace VellaTix.Sdk.Portable.Services
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Services.ISqLiteService (018).
    public interface ISqLiteService
    {
        /// <summary>
        /// The full path of a database file of the app.
        /// </summary>
        string GetDbFilePath(string filename);
    }
}
