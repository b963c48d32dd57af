/*
 * Combinable bit flags; Images | MediaFiles | Persons, for example, gives 0x0025.
 */
namespace Dordenor.Video.Epg.Messages
{
    using System;

    [Flags]
    public enum ProgramFlags
    {
        None = 0,
        Images = 0x0001,
        Categories = 0x0002,
        MediaFiles = 0x0004,
        Persons = 0x0020,
        Countries = 0x0040
    }
}
