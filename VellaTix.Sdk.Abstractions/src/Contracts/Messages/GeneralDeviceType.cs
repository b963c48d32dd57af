/*
 * Broad device category, defaulting to Unknown at 0.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum GeneralDeviceType
    {
        Unknown = 0,
        Tablet,
        PersonalComputer,
        Smartphone,
        TV
    }
}
