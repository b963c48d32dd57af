/*
 * Bit flags for channel data; Products uses bit 7, value 128.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum ChannelFlags
    {
        None = 0,
        Images = 1,
        Categories = 1 << 1,
        Products = 1 << 7
    }
}
