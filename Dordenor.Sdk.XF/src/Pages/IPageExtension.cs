/*
 * Page options for allowing multiple instances and removing other pages.
 */
namespace Dordenor.Sdk.XF.Pages
{
    public interface IPageExtension
    {
        bool AllowMultipleInstances { get; set; }
        bool RemoveOtherPages { get; set; }
    }
}
