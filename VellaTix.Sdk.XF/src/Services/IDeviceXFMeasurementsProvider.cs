/*
 * Extends IDeviceMeasurementsProvider with a way to get PlayerMeasurements for a given
 * Xamarin.Forms View container.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IDeviceXFMeasurementsProvider : IDeviceMeasurementsProvider
    {
        PlayerMeasurements GetContainerMeasurements(View container);
    }
}
