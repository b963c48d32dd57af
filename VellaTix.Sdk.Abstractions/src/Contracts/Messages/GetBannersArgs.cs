namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Implements neither IUserArgs nor IPlatformArgs, even though it has Token and
    /// PlatformCodename.
    /// </summary>
    public class GetBannersArgs
    {
        /// <summary>
        /// User token for login.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Codename of platform to use for query filtering.
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Codename of slot to use for query filtering.
        /// </summary>
        public string SlotCodename { get; set; }
    }
}
