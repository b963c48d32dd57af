namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// An audio, subtitle or quality track the viewer can pick.
    /// </summary>
    public class TrackModel : BaseModel
    {
        public string Name { get; set; }
        public bool IsSelected { get; set; }
    }
}
