/*
 * Search settings: three settable integers, a read-only dictionary of T keyed by string, and
 * formatting of a tag.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISearchSettingsConfiguration<T>
	{
		int HistoryLimit { get; set; }
		int LiveSearchWaitMilliseconds { get; set; }
		int LiveSearchAfterCharactersCount { get; set; }
		Dictionary<string, T> GroupCodenamesDictionary { get; }
		string GetFormattedTag(string originalTag);
	}
}
