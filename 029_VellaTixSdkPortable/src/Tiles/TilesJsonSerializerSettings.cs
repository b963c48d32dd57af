using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Infrastructure;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Portable.Tiles
{
    public class TilesJsonSerializerSettings: StandardJsonSerializerSettings
    {
        public TilesJsonSerializerSettings(ITilesMap tilesMap)
        {
            this.Converters = new JsonConverter[]
            {
                new TilesJsonConverter(tilesMap.LoadSerializationTypesMap(), JsonSerializer.Create(this)),
            };
            
            TypeNameHandling = TypeNameHandling.All;
        }
    }
}
