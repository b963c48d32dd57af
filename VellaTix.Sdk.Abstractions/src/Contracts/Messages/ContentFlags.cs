/*
 * Bit flags for content data; values follow bit position, not declaration order, so Image |
 * Categories | Products is 1 + 2 + 128 = 131.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum ContentFlags
    {
        None = 0,
        Image = 1 << 0,
        Categories = 1 << 1,
        Products = 1 << 7,
        UserAvailability = 1 << 9,
        CustomAttributes = 1 << 10,
        HasImageUrlFilter = 1 << 2,
        IncludeBanner = 1 << 3,
        Preload = 1 << 4
    }
}
