/*
 * Bit flags choosing which related data to load with a movie; each value is a distinct power of
 * two.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
	[Flags]
	public enum MovieFlags
	{
		/// <summary>
		/// Values combine with bitwise OR, for example Images | MediaFiles gives 5 and lets both
		/// sets load together.
		/// </summary>
		None = 0,
		Images = 1,
		Categories = 2,
		MediaFiles = 4,
		MediaFileRoles = 8,
		CustomFields = 16,
		Persons	= 32,
		Countries = 64,
		Products = 128,
		UserPlaylist	= 256,
		UserAvailability= 512,
		CustomAttributes = 1024
	}
}
