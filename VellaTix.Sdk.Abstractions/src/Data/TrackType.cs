/*
 * Player track kinds; Subtitle is an alias of Caption, so both are 2.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum TrackType
    {
        Audio = 0,
        Quality = 1,
        Caption = 2,
        Subtitle = Caption
    }
}
