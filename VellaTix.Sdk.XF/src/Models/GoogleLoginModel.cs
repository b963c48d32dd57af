namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The Google button adds the OAuth client ids it signs in with.
    /// </summary>
    public class GoogleLoginModel : SocialLoginModel
    {
        public string IosClientId { get; set; }

        public string ServerClientId { get; set; }
    }
}
