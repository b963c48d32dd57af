namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// The subtitle or quality settings AudioManager.CorrectTrackSelections receives; no caller reads a member of it.
    /// </summary>
    public class TrackSettingsModel
    {
    }
}
