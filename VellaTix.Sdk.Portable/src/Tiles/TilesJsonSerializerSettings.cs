/*
 * Settings that read every "$type" name and replace any inherited converters with a single tile
 * converter, built from the tiles map and from a serializer made from these settings.
 */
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
            // Set before the converter's serializer is made from these settings: that serializer reads
            // the tiles, so it must honour the "$type" the converter writes into them.
            TypeNameHandling = TypeNameHandling.All;

            // JsonSerializer.Create(this) runs before Converters is assigned, so that inner
            // serializer is made without this converter.
            this.Converters = new JsonConverter[]
            {
                new TilesJsonConverter(tilesMap.LoadSerializationTypesMap(), JsonSerializer.Create(this)),
            };
        }
    }
}
