namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// The next programme, as the player's next-asset popup shows it.
    /// </summary>
    public class NextAssetModel : BaseModel
    {
        public string Title { get; set; }
        public string Duration { get; set; }
        public string Categories { get; set; }
        public string SeasonEpisodeShortForm { get; set; }
    }
}
