/*
 * Request for the days on which tiles exist. The channel codename list and the platform codename
 * are both marked required, yet the class does not check either.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTilesAvailableDaysArgs
    {
        /// <summary>
        /// Required
        /// </summary>
        public string[] OrChannelCodenames { get; set; }
        /// <summary>
        /// Required
        /// </summary>
        public string PlatformCodename { get; set; }
    }
}
