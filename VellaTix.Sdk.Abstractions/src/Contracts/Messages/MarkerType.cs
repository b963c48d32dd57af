/*
 * Time marker kinds with fixed numbers 1 to 9; no member has 0, so default(MarkerType) has no
 * name.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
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
