/*
 * Toast display lengths; Short is 0 and therefore the default.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
    public enum ToastLength
    {
        Short,
        Long
    }
}
