/*
 * Slider event kinds: Started 0, Stopped 1, ValueChanged 2.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum SliderChangedEventType
    {
        Started = 0,
        Stopped = 1,
        ValueChanged = 2
    }
}
