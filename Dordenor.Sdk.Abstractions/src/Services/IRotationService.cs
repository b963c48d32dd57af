/*
 * Returns coordinates for a width and height rotated by an angle.
 */
using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IRotationService
    {
        Coordinates RotateByAngle(double width, double height, double angle);
    }
}
