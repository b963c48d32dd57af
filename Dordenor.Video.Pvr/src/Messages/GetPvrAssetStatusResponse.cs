/*
 * Asset statuses with asset and program ids, serialized under the keys i, p and s.
 */
using Dordenor.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Pvr.Messages;

public class GetPvrAssetStatusResponse : ServiceResponse
{
    public AssetPvrResponse[] Assets { get; set; }

    public class AssetPvrResponse
    {
        [JsonProperty(PropertyName = "i")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "p")]
        public int ProgramId { get; set; }

        /// <summary>
        /// StringEnumConverter writes Status as its name, such as "Ready", not as its number, so
        /// renaming a PvrAssetStatus member changes the output.
        /// </summary>
        [JsonProperty(PropertyName = "s")]
        [JsonConverter(typeof(StringEnumConverter))]
        public PvrAssetStatus Status { get; set; }
    }
}
