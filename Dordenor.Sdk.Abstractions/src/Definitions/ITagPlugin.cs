/*
 * Plugin that supplies a single key/value tag through GetTag.
 */
using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Definitions
{
	public interface ITagPlugin
	{
		KeyValuePair<string, string> GetTag();
	}
}
