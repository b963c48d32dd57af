/*
 * Two settable flags: whether multiple instances are allowed, and whether other pages are removed.
 */
namespace VellaTix.Sdk.XF.Pages
{
    public interface IPageExtension
    {
        bool AllowMultipleInstances { get; set; }
        bool RemoveOtherPages { get; set; }
    }
}
