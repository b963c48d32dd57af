using System;

namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    /// <summary>
    /// The grid's scroll offset reported by its platform view.
    /// </summary>
    public class IGVScrollEventArgs : EventArgs
    {
        public IGVScrollEventArgs(double currentX, double currentY)
        {
            CurrentX = currentX;
            CurrentY = currentY;
        }

        public double CurrentX { get; }
        public double CurrentY { get; }
    }
}
