/*
 * Serializes objects for requests: ToPost for a request body, and ToGet with a field map and
 * per-type formatting functions.
 */
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IApiDataSerializer
    {
        string ToPost(object obj);
        string ToGet(object obj, Dictionary<string, string> fieldsMap,
            Dictionary<Type, Func<string, object, string>> funcs);
    }
}
