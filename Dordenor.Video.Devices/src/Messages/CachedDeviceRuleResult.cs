/*
 * Plain data holder for a device rule with formula text, messages, policy and sort position.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class CachedDeviceRuleResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Formula { get; set; }
        public string Description { get; set; }
        public string DisplayMessage { get; set; }
        /// <summary>
        /// Defaults to Allow, since Allow is 0.
        /// </summary>
        public DeviceRulePolicy Policy { get; set; }
        public int OrderNumber { get; set; }
    }
}
