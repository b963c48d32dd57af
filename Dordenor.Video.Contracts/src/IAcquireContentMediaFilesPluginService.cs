/*
 * Plugin hook that takes media file results and returns a possibly changed sequence of them.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IAcquireContentMediaFilesPluginService
  {
    IEnumerable<MediaFileResult> Handle(IEnumerable<MediaFileResult> mediaFileResults);
  }
}
