/*
 * Identifies one setting by its codename within a platform codename.
 */
namespace Dordenor.Common.Messages
{
    public class GetSettingArgs
    {
        public string PlatformCodename { get; set; }

        public string SettingCodename { get; set; }
    }
}
