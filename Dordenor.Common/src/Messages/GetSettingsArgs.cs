/*
 * Names a platform and the list of setting codenames to fetch for it.
 */
namespace Dordenor.Common.Messages
{
    using System.Collections.Generic;

    public class GetSettingsArgs
    {
        public string PlatformCodename { get; set; }

        public List<string> Settings { get; set; }
    }
}
