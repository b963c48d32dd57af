/*
 * Converts device-independent player measurements into native measurements, both held as
 * PlayerMeasurements.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerMeasurementsCalculator
    {
        PlayerMeasurements GetNativeMeasurements(PlayerMeasurements deviceIndependentMeasurements);
    }
}
