/*
 * Builds a database path in the personal folder by appending .db3 to the name: "cache" gives
 * "<personal>/cache.db3".
 */
using System;
using System.IO;

using Dordenor.Sdk.Portable.Services;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidSqLiteService : ISqLiteService
    {
        public string GetDbFilePath(string filename)
        {
            string docFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(docFolder, $"{filename}.db3");
        }
    }
}
