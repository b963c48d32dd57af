namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The Facebook button adds the permissions it asks for.
    /// </summary>
    public class FacebookLoginModel : SocialLoginModel
    {
        public string[] Permissions { get; set; }
    }
}
