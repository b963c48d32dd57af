/*
 * Bit flags where MovieCount is the only optional bit and None asks for no extras.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
  [Flags]
  public enum CategoryFlags
  {
    None = 0,

    MovieCount = 1
  }
}
