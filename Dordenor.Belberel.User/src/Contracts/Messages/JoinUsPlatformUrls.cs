/*
 * Same nested string-keyed layout as the forgot-password URLs, here for join-us links; both
 * dictionaries start empty rather than null.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class JoinUsPlatformUrls
    {
        public Dictionary<string, MultilanguageJoinUsUrl> JoinUsPlatformUrl { get; set; } =
            new Dictionary<string, MultilanguageJoinUsUrl>();
    }

    public class MultilanguageJoinUsUrl
    {
        public Dictionary<string, string> JoinUsLanguageUrl { get; set; } =
            new Dictionary<string, string>();
    }
}
