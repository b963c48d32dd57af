using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result holding a single toplist.
    /// </summary>
    public class GetToplistResult : ServiceResultBase
    {
        /// <summary>
        /// Complete toplist information, including attributes
        /// </summary>
        public ToplistResult Toplist { get; set; }
    }
}
