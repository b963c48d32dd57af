using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Keys are language codes mapped to the register page url for that language.
    /// </summary>
    public class MultilanguageJoinUsUrl
    {
        /// <summary>Join us (register page) url for chosen language</summary>
        public Dictionary<string, string> JoinUsLanguageUrl { get; set; } =
            new Dictionary<string, string>();
    }
}
