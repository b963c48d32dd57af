/*
 * Bit flags with gaps between their values, for example Image | Products | CustomAttributes =
 * 1153.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
  [Flags]
  public enum ContentFlags
  {
    None = 0,
    Image = 1,
    Categories = 2,
    Products = 128,
    UserAvailability = 512,
    CustomAttributes = 1024
  }
}
