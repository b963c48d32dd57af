/*
 * Static or dynamic cell sizing for the grid view control.
 */
namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    public enum IGVCellSizeMode
    {
        Static,
        Dynamic
    }
}
