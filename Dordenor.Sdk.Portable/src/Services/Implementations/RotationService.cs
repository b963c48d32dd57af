/*
 * Computes a start point (X0, Y0) and an end point (X1, Y1) for a width-by-height box rotated by
 * an angle in degrees. The branch is chosen by the quadrant of the angle's remainder modulo 360.
 * C#'s % keeps the sign of the angle, so 0, 360 and negative remainders all take the last branch.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using System;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public class RotationService : IRotationService
    {
        public Coordinates RotateByAngle(double width, double height, double angle)
        {
            var result = new Coordinates();
            var angleInRadians = DegreeToRadian(angle);
            var angleIn360 = angle % 360;

            // For a remainder in 0–360, the sign changes per quadrant keep every coordinate at
            // zero or above. At 135° with width 10, cos is about -0.707, which gives X0 ≈ 7.07 and
            // X1 = 0.
            if (angleIn360 > 0 && angleIn360 <= 90)
            {
                result.X0 = 0;
                result.Y0 = 0;
                result.X1 = Math.Cos(angleInRadians) * width;
                result.Y1 = Math.Sin(angleInRadians) * height;
            }
            else if (angleIn360 > 90 && angleIn360 <= 180)
            {
                result.X0 = -Math.Cos(angleInRadians) * width;
                result.Y0 = 0;
                result.X1 = 0;
                result.Y1 = Math.Sin(angleInRadians) * height;
            }
            else if (angleIn360 > 180 && angleIn360 <= 270)
            {
                result.X0 = -Math.Cos(angleInRadians) * width;
                result.Y0 = -Math.Sin(angleInRadians) * height;
                result.X1 = 0;
                result.Y1 = 0;
            }
            else
            {
                result.X0 = 0;
                result.Y0 = -Math.Sin(angleInRadians) * height;
                result.X1 = Math.Cos(angleInRadians) * width;
                result.Y1 = 0;
            }

            return result;
        }

        private double DegreeToRadian(double angle) => Math.PI * angle / 180;
    }
}
