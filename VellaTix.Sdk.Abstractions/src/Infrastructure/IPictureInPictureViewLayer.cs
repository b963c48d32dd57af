/*
 * A view layer that can apply its picture-in-picture measurements.
 */
namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPictureInPictureViewLayer
    {
        void SetMeasurementsForPictureInPicture();
    }
}
