/*
 * Builds the GET query for an IP check by formatting the object as "ip=" plus its value, ignoring
 * the field map and converters. ToPost always throws NotSupportedException.
 */
using VellaTix.Sdk.Abstractions.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    class CheckIpDataSerializer : IApiDataSerializer
    {
        public string ToGet(object obj, Dictionary<string, string> fieldsMap, Dictionary<Type, Func<string, object, string>> funcs)
        {
            return string.Format("ip={0}", obj);
        }

        public string ToPost(object obj)
        {
            throw new NotSupportedException();
        }
    }
}
