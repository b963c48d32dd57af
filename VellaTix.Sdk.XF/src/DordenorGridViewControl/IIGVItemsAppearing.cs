/*
 * Declares one callback, SendCellAppearing, which takes a cell as an untyped object.
 */
namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    public interface IIGVItemsAppearing
    {
        void SendCellAppearing(object cell);
    }
}
