/*
 * Rule activity states; NonActive is 0 and so the default.
 */
namespace Dordenor.Video.Devices.Messages
{
    public enum DeviceRuleStatus
    {
        NonActive = 0,
        Active = 1
    }
}
