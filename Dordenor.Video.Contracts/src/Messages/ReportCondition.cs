/*
 * Report condition bit flags, written by Json.NET's StringEnumConverter as names instead of
 * numbers.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Dordenor.Video.Contracts.Messages
{
	[Flags]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ReportCondition
	{
		None = 0,

		LongRunning = 1 << 0
	}
}
