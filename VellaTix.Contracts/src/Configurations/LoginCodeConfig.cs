/*
 * Settings for login by code: the code length, the code lifetime in seconds, an on switch, and how
 * often and how many times a token is requested for the code.
 */
namespace VellaTix.Contracts.Configurations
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
