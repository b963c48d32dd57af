/*
 * Three-state switch whose default value, zero, is Inherit; On and Off are explicit.
 */
namespace Dordenor.Video.Contracts
{
  public enum FunctionalityStatus
  {
    Inherit = 0,
    On = 1,
    Off = 2
  }
}
