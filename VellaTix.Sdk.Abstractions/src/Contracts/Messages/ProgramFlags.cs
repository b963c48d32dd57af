/*
 * Bit flags naming parts of a program; Persons and Countries use bits 5 and 6, values 32 and 64.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum ProgramFlags
    {
        None = 0,

        Images = 1 << 0,
        Categories = 1 << 1,
        MediaFiles = 1 << 2,
        Persons = 1 << 5,
        Countries = 1 << 6,
    }
}
