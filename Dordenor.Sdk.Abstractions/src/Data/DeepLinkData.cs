/*
 * Deep-link action name with its parameters. The constructor copies the given dictionary, so later
 * changes to the caller's dictionary don't reach Params; a null dictionary makes the Dictionary
 * copy constructor throw.
 */
using System;
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class DeepLinkData
	{
		public DeepLinkData(string action, IDictionary<string, string> parameters)
		{
			Action = action;
			Params = new Dictionary<string, string>(parameters);
		}

		public string Action { get; private set; }

		public Dictionary<string, string> Params { get; private set; }
	}
}
