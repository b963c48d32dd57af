/*
 * Bit flags that can be combined with |, for example Images | MoviesCount = 5.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
  [Flags]
  public enum CollectionFlags
  {
    None = 0,

    Images = 1,

    Categories = 2,

    MoviesCount = 4
  }
}
