/*
 * Bit flags naming parts of recording data, from Programs (1) to Devices (16).
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum RecordingFlags
    {
        None = 0,
        Programs = 1,
        ProgramCategories = 1 << 1,
        ProgramImages = 1 << 2,
        ProgramProducts = 1 << 3,
        Devices = 1 << 4,
    }
}
