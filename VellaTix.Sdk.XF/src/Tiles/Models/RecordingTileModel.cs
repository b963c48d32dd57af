/*
 * Models a list tile that shows its remove-record control from construction on.
 */
namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class RecordingTileModel : TalladexListTileModel
    {
        public RecordingTileModel()
        {
            IsRemoveRecordVisible = true;
        }
    }
}
