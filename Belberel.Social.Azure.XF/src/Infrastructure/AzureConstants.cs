/*
 * Holds the policy names for sign-up/sign-in, profile editing and password reset; the
 * authentication service passes the first and third as literals to GetPolicy.
 */
namespace Belberel.Social.Azure.XF.Infrastructure
{
    public static class AzureConstants
    {
        public static class PoliciesTypes
        {
            public const string PolicySignUpSignIn = "SignInSignUp";
            public const string PolicyEditProfile = "EditProfile";
            public const string PolicyResetPassword = "ResetPassword";
        }
    }
}
