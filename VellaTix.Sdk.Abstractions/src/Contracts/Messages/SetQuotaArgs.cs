/*
 * Request data for setting a quota; ThresholdValue is unsigned, so it cannot hold a negative
 * threshold.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class SetQuotaArgs
    {
        public string Token { get; set; }

        public string PlatformCodename { get; set; }

        public uint ThresholdValue { get; set; }

        public bool IsAutoExtendable { get; set; }
    }
}
