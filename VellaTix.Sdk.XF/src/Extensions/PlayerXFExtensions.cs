/*
 * Turns player measurements into Xamarin.Forms rectangles, either copied as they are or with each
 * value rounded up.
 */
using System;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class PlayerXFExtensions
    {
        public static Rectangle ToRectangle(this PlayerMeasurements measurements)
        {
            return new Rectangle(measurements.Left, measurements.Top, measurements.Width, measurements.Height);
        }
        
        public static Rectangle ToRectangleCeiling(this PlayerMeasurements measurements)
        {
            // Each value is rounded up on its own, so left 10.2 and width 99.1 become 11 and 100.
            return new Rectangle(Math.Ceiling(measurements.Left), Math.Ceiling(measurements.Top), Math.Ceiling(measurements.Width), Math.Ceiling(measurements.Height));
        }
    }
}
