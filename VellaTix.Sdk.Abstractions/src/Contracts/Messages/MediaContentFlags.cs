/*
 * Bit flags naming parts of media content. Bit 4 has no member here, so Persons is 32 and Images |
 * Persons is 33.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum MediaContentFlags
    {
        None = 0,
        Images = 1 << 0,
        Categories = 1 << 1,
        MediaFiles = 1 << 2,
        MediaFileRoles = 1 << 3,
        Persons = 1 << 5,
        Countries = 1 << 6,
        Products = 1 << 7,
        UserPlaylist = 1 << 8,
        UserAvailability = 1 << 9,
    }
}
