/*
 * Builds a ColorsDictionary from a sequence of key/value pairs, keeping each key and value as
 * given; duplicate keys throw.
 */
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Helpers
{
    public static class ColorsExtensions
    {
        public static ColorsDictionary ToColorsDictionary(this IEnumerable<KeyValuePair<string, object>> source, Func<KeyValuePair<string, object>, string> keySelector, Func<KeyValuePair<string, object>, object> elementSelector)
        {
            return new ColorsDictionary(source);
        }
    }
}
