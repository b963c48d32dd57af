/*
 * Content sort orders numbered 0 to 5, with Default as 0.
 */
namespace Dordenor.Video.Contracts.Messages
{
  public enum ContentsOrder
  {
    Default = 0,
    Title = 1,
    PublishDate = 2,

    VersionDate = 3,

    CustomAttribute = 4,

    OrderNumber = 5
  }
}
