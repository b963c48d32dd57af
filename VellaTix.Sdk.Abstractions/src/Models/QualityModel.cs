namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// A video quality the player offers.
    /// </summary>
    public class QualityModel
    {
        /// <summary>The player's index of the quality, and its video height.</summary>
        public int Index { get; set; }
        public int Height { get; set; }
    }
}
