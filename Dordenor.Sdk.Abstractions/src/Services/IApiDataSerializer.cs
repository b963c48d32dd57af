/*
 * Turns an object into a string for a POST body, or for a GET request using a field map and
 * per-Type formatters.
 */
using System;
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IApiDataSerializer
    {
        string ToPost(object obj);
        string ToGet(object obj, Dictionary<string, string> fieldsMap, Dictionary<Type, Func<string, object, string>> funcs);
    }
}
