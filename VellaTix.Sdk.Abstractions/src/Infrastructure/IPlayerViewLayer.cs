/*
 * One player layer that toggles on and off, exposes a click callback and is sized. SetMeasurements
 * takes both device-independent and native sizes, while the animated form takes native sizes only.
 */
using VellaTix.Sdk.Abstractions.Data;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPlayerViewLayer
    {
        bool IsEnabled { get; }
        bool Relayout { get; set; }
        Action OnClick { get; set; }
        void Disable();
        void Enable();
        void SetMeasurements(PlayerMeasurements deviceIndependentMeasurements, PlayerMeasurements nativeMeasurements);
        Task AnimateSetMeasurementsAsync(PlayerMeasurements nativeMeasurements, double duration);
    }
}
