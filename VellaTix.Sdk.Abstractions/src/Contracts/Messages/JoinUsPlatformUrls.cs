using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Outer key selects the platform; the inner dictionary then selects the language.
    /// </summary>
    public class JoinUsPlatformUrls
    {
        /// <summary>Platform url to join us (register page)</summary>
        public Dictionary<string, MultilanguageJoinUsUrl> JoinUsPlatformUrl { get; set; } =
            new Dictionary<string, MultilanguageJoinUsUrl>();
    }
}
