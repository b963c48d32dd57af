/*
 * Bit flags selecting a user's movies that are available, acquired or in their playlist.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
	[Flags]
	public enum UserMoviesFlags
	{
		None			= 0,
		Available		= 1,
		Acquired		= 2,
		Playlist		= 4
	}
}
