/*
 * View data pairing a string config dictionary with view parameters.
 */
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Models
{
	public class ViewData
	{
		public IDictionary<string, string> Config { get; set; }
		public BaseViewParameters Parameters { get; set; }
	}
}
