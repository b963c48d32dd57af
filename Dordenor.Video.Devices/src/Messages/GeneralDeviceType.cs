/*
 * Broad device categories; Unknown is 0 and so the default.
 */
namespace Dordenor.Video.Devices.Messages
{
    public enum GeneralDeviceType
    {
        Unknown,
        Tablet,
        PersonalComputer,
        Smartphone,
        TV
    }
}
