/*
 * Service response that carries a single platform result.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPlatformByCodenameResponse : ServiceResponse
    {
        public PlatformResult PlatformResult { get; set; }
    }
}
