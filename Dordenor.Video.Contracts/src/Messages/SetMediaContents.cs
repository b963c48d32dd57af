using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Replaces the contents of the playlist named by PlaylistCodename.
    /// </summary>
    public class SetMediaContentsArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public EntityIdentifier[] ContentEntityIds { get; set; }
        public string PlaylistCodename { get; set; }
        public string TokenValue { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class SetMediaContentsResult : ServiceResultBase
    {
    }
}
