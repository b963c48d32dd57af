/*
 * Contract for scrolling a page's content back to the top.
 */
namespace Dordenor.Sdk.XF.Pages
{
    public interface IScrollContentToTop
    {
        void ScrollContentToTop();
    }
}
