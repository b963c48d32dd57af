/*
 * Bit flags for optional data in people queries: categories and movie counts.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
	[Flags]
	public enum PeopleFlags
	{
		None			= 0,
		WithCategories	= 1,
		MovieCount		= 2
	}
}
