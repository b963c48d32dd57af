/*
 * Acquires media content; AcquireContentV2 is a second variant with its own args and response
 * types.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IMediaContentService
  {
    AcquireContentResponse AcquireContent(AcquireContentArgs args);

    AcquireContentResponseV2 AcquireContentV2(AcquireContentV2Args args);
  }
}
