/*
 * Which tab is active: the TV guide (0) or now on TV (1).
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum ActiveTab
    {
        TvGuide,
        NowOnTv,
    }
}
