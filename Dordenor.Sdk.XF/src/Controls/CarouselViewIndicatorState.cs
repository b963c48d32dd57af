/*
 * Two indicator states for a carousel view item: selected or unselected.
 */
namespace Dordenor.Sdk.XF.Controls
{
    public enum CarouselViewIndicatorState
    {
        Selected,
        Unselected
    }
}
