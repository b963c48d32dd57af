/*
 * Service response that carries a single platform result, shaped like the codename variant.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPlatformByIdResponse : ServiceResponse
    {
        public PlatformResult PlatformResult { get; set; }
    }
}
