using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting detail information about one person, e.g. director or actor
    /// </summary>
    public class GetPersonArgs
    {
        /// <summary>
        /// Codename of person
        /// </summary>
        public string PersonCodename { get; set; }
    }
}
