using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Infrastructure.LongNameContractResolver (018).
    public class LongNameContractResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            IList<JsonProperty> props = base.CreateProperties(type, memberSerialization);
            foreach (JsonProperty prop in props)
            {
                // Every JSON name is the CLR member name, overriding any JsonProperty name.
                prop.PropertyName = prop.UnderlyingName;
            }

            return props;
        }
    }
}
