/*
 * Collection sort orders; Random sits at 99, apart from the sequential values.
 */
namespace Dordenor.Video.Contracts.Messages
{
  public enum CollectionsOrder
  {
    Default = 0,
    PublishDate = 1,
    Title = 2,
    Random = 99
  }
}
