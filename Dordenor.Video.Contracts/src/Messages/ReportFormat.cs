/*
 * Report output formats as bit flags; Json.NET's StringEnumConverter writes them by name.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Dordenor.Video.Contracts.Messages
{
	[Flags]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ReportFormat
	{
		/// <summary>
		/// Powers of two combine, for example CSV | PDF gives 10 and serializes as "CSV, PDF".
		/// </summary>
		None		= 0,
		PlainText	= 1,
		CSV			= 2,
		Excel		= 4,
		PDF			= 8
	}
}
