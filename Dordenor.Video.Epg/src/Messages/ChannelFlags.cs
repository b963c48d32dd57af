/*
 * Combinable bit flags; Images | Categories | Products, for example, gives 0x0083.
 */
namespace Dordenor.Video.Epg.Messages
{
    using System;

    [Flags]
    public enum ChannelFlags
    {
        None = 0,
        Images = 0x0001,
        Categories = 0x0002,
        Products = 0x0080,
    }
}
