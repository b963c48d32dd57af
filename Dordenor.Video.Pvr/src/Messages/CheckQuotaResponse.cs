/*
 * Quota check result, serialized by Newtonsoft.Json under short keys; it carries every key of
 * GetQuotaResponse plus qpu and qnto.
 */
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class CheckQuotaResponse : ServiceResponse
{
    [JsonProperty(PropertyName = "qrv")]
    public int RecordedValue { get; set; }

    [JsonProperty(PropertyName = "qsv")]
    public int ScheduledValue { get; set; }

    [JsonProperty(PropertyName = "qpu")]
    public int ProgramUsage { get; set; }

    [JsonProperty(PropertyName = "qisae")]
    public bool IsAutoExtendable { get; set; }

    [JsonProperty(PropertyName = "qcto")]
    public ThresholdOption CurrentThresholdOption { get; set; }

    /// <summary>
    /// ThresholdOption declares no JsonProperty names, so inside qcto, qnto and qtos its fields
    /// appear as Value and Description.
    /// </summary>
    [JsonProperty(PropertyName = "qnto")]
    public ThresholdOption NextThresholdOption { get; set; }

    [JsonProperty(PropertyName = "qtos")]
    public ThresholdOption[] ThresholdOptions { get; set; }
}
