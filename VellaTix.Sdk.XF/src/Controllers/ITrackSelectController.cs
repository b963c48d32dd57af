/*
 * Exposes a TrackSelectModel and handles a tap on the item at an index.
 */
using VellaTix.Sdk.XF.Models;
namespace VellaTix.Sdk.XF.Controllers
{
    public interface ITrackSelectController
    {
        TrackSelectModel Model { get; }
        void HandleItemTap(int index);
    }
}
