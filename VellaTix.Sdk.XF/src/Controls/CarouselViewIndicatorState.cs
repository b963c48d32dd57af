/*
 * Two states, Selected and Unselected, for carousel indicators.
 */
namespace VellaTix.Sdk.XF.Controls
{
    public enum CarouselViewIndicatorState
    {
        Selected,
        Unselected
    }
}
