/*
 * Bit flags naming parts of a movie. Each is a single bit, so they combine by OR: Images |
 * MediaFiles | Persons is 1 + 4 + 32 = 37.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum MovieFlags
    {
        None = 0,
        Images = 1 << 0,
        Categories = 1 << 1,
        MediaFiles = 1 << 2,
        MediaFileRoles = 1 << 3,
        CustomFields = 1 << 4,
        Persons = 1 << 5,
        Countries = 1 << 6,
        Products = 1 << 7,
        UserPlaylist = 1 << 8,
        UserAvailability = 1 << 9,
        CustomAttributes = 1 << 10,
    }
}
