/*
 * Four layout kinds: linear, grid, top-aligned grid and stacked grid.
 */
namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    public enum IGVLayoutType
    {
        Linear,
        Grid,
        TopAlignedGrid,
        StackedGrid
    }
}
