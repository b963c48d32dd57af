/*
 * Realm embedded object that records an enabled flag for one pairing of platform codename and
 * space codename.
 */
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GuestCanPlayItem : EmbeddedObject
    {
        [Preserve]
        public string PlatformCodename { get; set; }

        [Preserve]
        public string SpaceCodename { get; set; }

        [Preserve]
        public bool IsEnabled { get; set; }
    }
}
