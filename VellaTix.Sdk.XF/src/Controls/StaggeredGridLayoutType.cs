/*
 * Default layout, or staggered variants for portrait and landscape.
 */
namespace VellaTix.Sdk.XF.Controls
{
    public enum StaggeredGridLayoutType
    {
        Default,
        StaggeredPortrait,
        StaggeredLandscape
    }
}
