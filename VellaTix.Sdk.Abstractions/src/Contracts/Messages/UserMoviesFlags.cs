/*
 * Bit flags for a user's movies: Available 1, Acquired 2, Playlist 4.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum UserMoviesFlags
    {
        None = 0,
        Available = 1,
        Acquired = 1 << 1,
        Playlist = 1 << 2
    }
}
