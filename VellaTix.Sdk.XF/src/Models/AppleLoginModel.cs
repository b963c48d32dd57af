/*
 * Apple variant of the social login model, adding no members of its own.
 */
namespace VellaTix.Sdk.XF.Models
{
    public class AppleLoginModel : SocialLoginModel
    {
        public AppleLoginModel() { }
    }
}
