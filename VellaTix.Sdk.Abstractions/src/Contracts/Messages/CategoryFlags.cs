/*
 * Bit flags for category data; None is 0 and MovieCount is bit 1.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum CategoryFlags
    {
        None = 0,
        MovieCount = 1
    }
}
