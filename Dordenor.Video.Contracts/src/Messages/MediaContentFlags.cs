/*
 * Bit flags selecting which related data to include with media content, such as images, categories
 * or persons.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
	[Flags]
	public enum MediaContentFlags
	{
		/// <summary>
		/// Each value is taken from MovieFlags, so casting between the two enums keeps its meaning;
		/// CustomFields and CustomAttributes have no counterpart here.
		/// </summary>
		None			= MovieFlags.None,
		Images			= MovieFlags.Images,
		Categories		= MovieFlags.Categories,
		MediaFiles		= MovieFlags.MediaFiles,
		MediaFileRoles	= MovieFlags.MediaFileRoles,
		Persons			= MovieFlags.Persons,
		Countries		= MovieFlags.Countries,
		Products		= MovieFlags.Products,
		UserPlaylist	= MovieFlags.UserPlaylist,
		UserAvailability= MovieFlags.UserAvailability
	}
}
