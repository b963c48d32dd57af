/*
 * Device kind, from Unknown 0 through AppleTV 6.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum DeviceType
    {
        Unknown = 0,
        Tablet,
        PersonalComputer,
        Smartphone,
        SmartTV,
        AndroidTV,
        AppleTV
    }
}
