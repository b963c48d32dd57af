/*
 * Supplies a single key/value string pair as a tag.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Definitions
{
    public interface ITagPlugin
    {
        KeyValuePair<string, string> GetTag();
    }
}
