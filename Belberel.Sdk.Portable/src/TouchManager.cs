/*
 * Turns raw touch begin, move and end points into gesture events for player controls. TouchesBegan
 * records the start point and clears cancellation. Each move reports its offset from that point,
 * with a swipe direction and axis. The end event repeats the last move's offsets and is marked as
 * a click when the finger lifts less than 10 units from where it went down. After CancelTouch,
 * move and end calls are ignored until the next TouchesBegan.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using System;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class TouchManager : ITouchManager
    {
        public event EventHandler<TouchEventArgs> OnTouchesBegan;
        public event EventHandler<TouchEventArgs> OnTouchesMoved;
        public event EventHandler<TouchEventArgs> OnTouchesEnded;

        /// <summary>
        /// Serves both as the minimum axis difference for a swipe and as the maximum drift for a
        /// click.
        /// </summary>
        private const int MaxSwipeDelta = 10;
        private PointD downPoint;
        /// <summary>
        /// Holds the offsets from the most recent move, which TouchesEnded reports instead of
        /// offsets to the up point.
        /// </summary>
        private double horizontalDeviation;
        private double verticalDeviation;
        private bool canceled;
        #region ITouchManager implementation

        public void TouchesBegan(PointD downPoint)
        {
            this.downPoint = downPoint;
            canceled = false;
            OnTouchesBegan?.Invoke(this, new TouchEventArgs()
            {
                DownPoint = this.downPoint
            });
        }

        public void TouchesMoved(PointD movePoint)
        {
            if (canceled)
            {
                return;
            }
            horizontalDeviation = movePoint.X - downPoint.X;
            verticalDeviation = movePoint.Y - downPoint.Y;
            OnTouchesMoved?.Invoke(this, new TouchEventArgs()
            {
                DownPoint = downPoint,
                HorizontalDeviation = horizontalDeviation,
                VerticalDeviation = verticalDeviation,
                Direction = GetTouchDirection(horizontalDeviation, verticalDeviation),
                Line = GetTouchLine(GetTouchDirection(horizontalDeviation, verticalDeviation)),
            });
        }

        public void TouchesEnded(PointD upPoint)
        {
            if (canceled)
            {
                return;
            }
            // Direction and Line keep their defaults unless this is a click; swipe directions are
            // reported only by move events.
            var e = new TouchEventArgs()
            {
                DownPoint = downPoint,
                HorizontalDeviation = horizontalDeviation,
                VerticalDeviation = verticalDeviation,
            };
            if (CheckClick(upPoint))
            {
                e.Direction = PlayerTouchType.Click;
                e.Line = PlayerTouchType.Click;
            }
            OnTouchesEnded?.Invoke(this, e);
        }

        /// <summary>
        /// The dominant axis wins only if it is larger than the other and the signed difference of
        /// the two offsets exceeds 10. For example, (30, 5) gives SwipeRight, while (12, 8) differs
        /// by 4 and gives None. A positive vertical offset maps to SwipeUp.
        /// </summary>
        public PlayerTouchType GetTouchDirection(double horizontalDeviation, double verticalDeviation)
        {
            var result = PlayerTouchType.None;

            if (Math.Abs(horizontalDeviation) > Math.Abs(verticalDeviation) &&
                Math.Abs(horizontalDeviation - verticalDeviation) > MaxSwipeDelta)
            {
                result = horizontalDeviation > 0 ?
                            PlayerTouchType.SwipeRight :
                            PlayerTouchType.SwipeLeft;
            }
            else if (Math.Abs(verticalDeviation) > Math.Abs(horizontalDeviation) &&
                     Math.Abs(verticalDeviation - horizontalDeviation) > MaxSwipeDelta)
            {
                result = verticalDeviation > 0 ?
                            PlayerTouchType.SwipeUp :
                            PlayerTouchType.SwipeDown;
            }
            return result;
        }

        /// <summary>
        /// Collapses a direction into its axis; Click and None both map to None.
        /// </summary>
        public PlayerTouchType GetTouchLine(PlayerTouchType touchDirection)
        {
            var touchLine = PlayerTouchType.None;
            if (touchDirection == PlayerTouchType.SwipeLeft ||
                touchDirection == PlayerTouchType.SwipeRight)
            {
                touchLine = PlayerTouchType.SwipeHorizontal;
            }
            else if (touchDirection == PlayerTouchType.SwipeUp ||
                     touchDirection == PlayerTouchType.SwipeDown)
            {
                touchLine = PlayerTouchType.SwipeVertical;
            }
            return touchLine;
        }

        public void CancelTouch()
        {
            canceled = true;
        }

        #endregion

        #region private logic

        /// <summary>
        /// Both axes must drift strictly less than 10, so a drift of 9.9 counts as a click and 10
        /// does not.
        /// </summary>
        private bool CheckClick(PointD upPoint)
        {
            return
            Math.Abs(downPoint.X - upPoint.X) < MaxSwipeDelta &&
            Math.Abs(downPoint.Y - upPoint.Y) < MaxSwipeDelta;
        }
        #endregion
    }
}
