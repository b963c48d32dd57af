using System;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    /// <summary>
    /// A touch on the player.
    /// </summary>
    public class TouchEventArgs : EventArgs
    {
    }
}
