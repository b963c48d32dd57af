/*
 * Supplies player measurements for the device and for named containers. Callers can also store or
 * reset a container's measurements.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerMeasurementsProvider
    {
        PlayerMeasurements GetDeviceMeasurements();
        PlayerMeasurements GetRealDeviceMeasurements();
        PlayerMeasurements GetContainerMeasurements(string containerName);
        /// <summary>
        /// Containers are keyed by name, and this variant also takes a scroll view name.
        /// </summary>
        PlayerMeasurements GetContainerMeasurementsIncludingScroll(string containerName, string scrollViewName);
        PlayerMeasurements GetScaledContainerMeasurements(string containerName);
        void SetContainerMeasurements(string containerName, PlayerMeasurements measurements);
        void ResetContainerMeasurementsOnMainThread(string containerName);
    }
}
