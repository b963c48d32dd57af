/*
 * Current quota state under short JSON keys: recorded and scheduled values, auto-extension, the
 * current threshold and every offered threshold.
 */
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class GetQuotaResponse : ServiceResponse
{
    [JsonProperty(PropertyName = "qrv")]
    public int RecordedValue { get; set; }

    [JsonProperty(PropertyName = "qsv")]
    public int ScheduledValue { get; set; }

    [JsonProperty(PropertyName = "qisae")]
    public bool IsAutoExtendable { get; set; }

    [JsonProperty(PropertyName = "qcto")]
    public ThresholdOption CurrentThresholdOption { get; set; }

    /// <summary>
    /// These keys match CheckQuotaResponse, which adds qpu and qnto.
    /// </summary>
    [JsonProperty(PropertyName = "qtos")]
    public ThresholdOption[] ThresholdOptions { get; set; }
}
