using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Models
{
	/// <summary>
	/// A view's configuration from the page config and its navigation parameters (this part's
	/// BaseViewParameters, which the PageParameters classes derive from).
	/// </summary>
	public class ViewData
	{
		public IDictionary<string, string> Config { get; set; }
		public BaseViewParameters Parameters { get; set; }
	}
}
