/*
 * Single command for a page to scroll its content back to the top.
 */
namespace VellaTix.Sdk.XF.Pages
{
    public interface IScrollContentToTop
    {
        void ScrollContentToTop();
    }
}
