/*
 * Holds settings for code-based login: code length, expiry, the polling interval and request count
 * for fetching a token, and an on/off flag.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class LoginCodeConfig
    {
        public int LoginCodeLength { get; set; }

        public int IntervalInSecondsForSendRequestGetTokenForLoginCode { get; set; }

        public int NumberOfRequestGetTokenForLoginCode { get; set; }

        public int ExpirationTimeInSeconds { get; set; }

        public bool Enabled { get; set; }
    }
}
