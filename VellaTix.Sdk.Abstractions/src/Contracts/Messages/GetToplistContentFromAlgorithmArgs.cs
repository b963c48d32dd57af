/*
 * Request for a toplist by codename, carrying the token string, a UserTokenResult and nullable
 * Page and Limit values.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetToplistContentFromAlgorithmArgs : IPlatformArgs, IUserArgs
    {
        #region Properties

        public string PlatformCodename { get; set; }

        public string Token { get; set; }

        public UserTokenResult TokenResult { get; set; }

        public string ToplistCodename { get; set; }

        public int? Page { get; set; }

        public int? Limit { get; set; }

        #endregion
    }
}
