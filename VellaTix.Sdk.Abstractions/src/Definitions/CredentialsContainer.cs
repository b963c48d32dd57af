namespace VellaTix.Sdk.Abstractions.Definitions
{
    /// <summary>
    /// Saved sign-in credentials.
    /// </summary>
    public class CredentialsContainer
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
