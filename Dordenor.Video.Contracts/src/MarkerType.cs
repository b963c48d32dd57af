/*
 * Marker kinds numbered 1 to 9; the default value 0 matches none of them.
 */
namespace Dordenor.Video.Contracts
{
  public enum MarkerType
  {
    Normal = 1,
    Person = 2,
    Moderation = 3,
    Intro = 4,
    Advert = 5,
    ClosingCredits = 6,
    ReCap = 7,
    Skip = 8,
    Chapter = 9
  }
}
