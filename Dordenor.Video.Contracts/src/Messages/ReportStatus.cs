using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Dordenor.Video.Contracts.Messages
{
	/// <summary>
	/// Written to JSON as names, so renaming a member breaks stored or sent JSON; the lifecycle is
	/// Scheduled, Running, then Ready or Failed.
	/// </summary>
	[Flags]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ReportStatus
	{
		None		= 0,

		// The report has been scheduled and waiting for a computer to pick it up.
		Scheduled	= 1,

		// Computer is working on the report right now and it's being produced as we speak.
		Running		= 2,

		// Everything is done and the report is available for browsing and downloading.
		Ready		= 4,

		// The report has failed and will not be browsable or downloadable or reproducible. Maybe you'll need to look into the logs for some more clues.
		Failed		= 8
	}
}
