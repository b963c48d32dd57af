namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for loading one toplist by codename.
    /// </summary>
    public class GetToplistArgs
    {
        /// <summary>
        /// Codename of toplist
        /// </summary>
        public string ToplistCodename { get; set; }
    }
}
