/*
 * Server time, local time and their delta, each nullable and possibly unset.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class DateInfo
	{
		public DateTimeOffset? ServerTime { get; set; }

		public DateTimeOffset? LocalTime { get; set; }

		public TimeSpan? Delta { get; set; }
	}
}
