/*
 * Asks for PVR asset status over an optional time window and a set of channels. The response
 * returns compact asset entries carrying id, program id and status.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPvrAssetStatusArgs
    {
        public string PlatformCodeName { get; set; }
        public DateTimeOffset? StartTime { get; set; }
        public DateTimeOffset? EndTime { get; set; }
        public string[] Channels { get; set; }
    }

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
				/// StringEnumConverter writes Status as the enum member name under key "s", so
				/// renaming a PvrAssetStatus member changes the wire value.
				/// </summary>
				[JsonProperty(PropertyName = "s")]
				[JsonConverter(typeof(StringEnumConverter))]
				public PvrAssetStatus Status { get; set; }
			}
		}
}
