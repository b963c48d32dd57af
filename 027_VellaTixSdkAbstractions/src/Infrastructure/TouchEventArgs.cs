using System;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    /// <summary>
    /// A touch on the player.
    /// </summary>
    public class TouchEventArgs : EventArgs
    {
        public PointD DownPoint { get; set; }
        public double HorizontalDeviation { get; set; }
        public double VerticalDeviation { get; set; }
        public PlayerTouchType Direction { get; set; }
        public PlayerTouchType Line { get; set; }
    }
}
