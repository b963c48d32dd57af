/*
 * Trace entry: an int hash code, a DateTime stamp and info text.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class Trace
	{
		public int HashCode { get; set; }

		public DateTime TimeStamp { get; set; }

		public string Info { get; set; }
	}
}
