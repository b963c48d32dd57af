/*
 * Kinds of free access numbered 0 to 3, with None as the default.
 */
namespace Dordenor.Video.Contracts.Messages
{
  public enum FreeAccessType
  {
    None = 0,
    Free = 1,
    AVOD = 2,
    PromoCode = 3,
  }
}
