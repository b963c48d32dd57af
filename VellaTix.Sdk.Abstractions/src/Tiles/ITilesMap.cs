/*
 * Declares one method returning a string-to-string map of serialization type names.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Tiles
{
    public interface ITilesMap
    {
        IDictionary<string, string> LoadSerializationTypesMap();
    }
}
