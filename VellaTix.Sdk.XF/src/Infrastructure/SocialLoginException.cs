using System;
using Belberel.Social.Abstractions.Data;

namespace VellaTix.Sdk.XF
{
    /// <summary>
    /// A failed social sign-in (or sign-up) reported to the error tracker: its code and message
    /// come from the provider's result.
    /// </summary>
    public class SocialLoginException : Exception
    {
        public SocialLoginException(SocialDataContainer socialDataContainer)
            : base($"Social login failed (code {socialDataContainer?.Code}): {socialDataContainer?.Message}")
        {
            Code = socialDataContainer?.Code ?? 0;
        }

        public int Code { get; }
    }
}
