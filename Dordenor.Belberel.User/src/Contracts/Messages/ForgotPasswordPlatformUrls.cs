/*
 * Nested string-keyed dictionaries ending in URL strings; both levels start as empty dictionaries,
 * so a new instance can be filled without null checks.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class ForgotPasswordPlatformUrls
    {
        public Dictionary<string, MultilanguageForgotPasswordUrl> ForgotPasswordPlatformUrl { get; set; } =
            new Dictionary<string, MultilanguageForgotPasswordUrl>();
    }

    public class MultilanguageForgotPasswordUrl
    {
        public Dictionary<string, string> ForgotPasswordLanguageUrl { get; set; } =
            new Dictionary<string, string>();
    }
}
