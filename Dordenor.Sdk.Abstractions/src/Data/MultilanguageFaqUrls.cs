/*
 * FAQ URLs kept in a public dictionary field, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class MultilanguageFaqUrls
	{
		public Dictionary<string, string> FaqUrls;
	}
}
