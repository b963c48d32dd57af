using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Serializes names of objects properties - wanted to be used (at least, at first) instead of simple property attributes,
    /// to avoid any compliles
    /// </summary>
    public class LongNameContractResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            IList<JsonProperty> props = base.CreateProperties(type, memberSerialization);
            foreach (JsonProperty prop in props)
            {
                // Every JSON name is replaced by the CLR member name, overriding any JsonProperty
                // name set on the member.
                prop.PropertyName = prop.UnderlyingName;
            }

            return props;
        }
    }
}
