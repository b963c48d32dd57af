/*
 * Request to set an unsigned quota threshold, so negative values cannot be expressed, and the
 * auto-extension flag.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class SetQuotaArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public uint ThresholdValue { get; set; }
    public bool IsAutoExtendable { get; set; }
}
