using System;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    /// <summary>
    /// A touch on the player; one the touch manager gives no direction or line (a swipe's end) has None.
    /// </summary>
    public class TouchEventArgs : EventArgs
    {
        public PointD DownPoint { get; set; }
        public double HorizontalDeviation { get; set; }
        public double VerticalDeviation { get; set; }
        public PlayerTouchType Direction { get; set; } = PlayerTouchType.None;
        public PlayerTouchType Line { get; set; } = PlayerTouchType.None;
    }
}
