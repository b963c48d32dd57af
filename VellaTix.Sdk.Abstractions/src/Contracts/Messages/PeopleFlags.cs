/*
 * Bit flags for people data: WithCategories is 1 and MovieCount is 2.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum PeopleFlags
    {
        None = 0,
        WithCategories = 1 << 0,
        MovieCount = 1 << 1
    }
}
