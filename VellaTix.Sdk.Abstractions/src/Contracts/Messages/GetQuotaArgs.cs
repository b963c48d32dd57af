/*
 * Requests a user's recording quota on a platform. The response reports recorded and scheduled
 * values, whether the quota auto-extends, and the current and available threshold options.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetQuotaArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }

		public class GetQuotaResponse : ServiceResponse
		{
			/// <summary>
			/// Every response property uses a short JSON key; clients must match these exact names.
			/// </summary>
			[JsonProperty(PropertyName = "qrv")]
			public int RecordedValue { get; set; }

			[JsonProperty(PropertyName = "qsv")]
			public int ScheduledValue { get; set; }

			[JsonProperty(PropertyName = "qisae")]
			public bool IsAutoExtendable { get; set; }

			[JsonProperty(PropertyName = "qcto")]
			public ThresholdOption CurrentThresholdOption { get; set; }
			
			[JsonProperty(PropertyName = "qtos")]
			public ThresholdOption[] ThresholdOptions { get; set;}
		}
}
