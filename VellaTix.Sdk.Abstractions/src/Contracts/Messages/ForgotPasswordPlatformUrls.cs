using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Two-level lookup: platform codename, then language codename, then URL.
    /// </summary>
    public class ForgotPasswordPlatformUrls
    {
        /// <summary>
        /// Limit supported platform
        /// [platform codename, ForgotPasswordLanguageUrl]
        /// </summary>
        public Dictionary<string, MultilanguageForgotPasswordUrl> ForgotPasswordPlatformUrl { get; set; } = new Dictionary<string, MultilanguageForgotPasswordUrl>();
    }

    /// <summary>
    /// Inner level of the lookup. It also starts empty and uses case-sensitive keys.
    /// </summary>
    public class MultilanguageForgotPasswordUrl
    {
        // Limit supported language
        // key: language codename, value: Forgot password URL
        public Dictionary<string, string> ForgotPasswordLanguageUrl { get; set; } = new Dictionary<string, string>();
    }
}
