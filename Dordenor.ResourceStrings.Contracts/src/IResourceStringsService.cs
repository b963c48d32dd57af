using Dordenor.Common.Contracts;
using System.Collections.Generic;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// This service allows to retrieve/store localized string resources
    /// </summary>
    public interface IResourceStringsService
    {
        /// <summary>
        /// Put a string in the resource library
        /// </summary>
        /// <param name="args">The Codename, Language, and Value of the Resource string</param>
        /// <returns>Response whether there was any error</returns>
        ServiceResultBase Put(PutStringArgs args);

        /// <summary>
        /// Get a localized string based on the key.
        /// Result would fall back to the default language if the string is not found
        /// </summary>
        /// <param name="args">The key and the language. The language the string will be rendered into</param>
        /// <returns>The resource string from </returns>
        GetStringResult Get(GetStringArgs args);


        /// <summary>
        /// Gets all the available strings with all thier translation
        /// </summary>
        /// <param name="args">What the language and articles are interested it</param>
        /// <returns>list of strings found</returns>
        GetListStringResult List(GetListStringArgs args);

        /// <summary>
        /// Not Supported. 
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        FilterResult Filter(FilterArgs args);

        /// <summary>
        /// Puts a range of resource strings
        /// </summary>
        /// <param name="args">The strings to be put</param>
        /// <param name="clearCache">Whether to clear the cache.</param>
        /// <returns>The result</returns>
        ServiceResultBase PutRange(IEnumerable<PutStringArgs> args, bool clearCache = false);
    }
}
