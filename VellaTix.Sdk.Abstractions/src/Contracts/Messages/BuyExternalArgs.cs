/*
 * Extends the common purchase inputs with a string-to-string parameter map and a credential.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BuyExternalArgs : BuyArgsBase
    {
        public Dictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// change-theme credential should give access to products in all licensing schemes in all platforms
        /// </summary>
        public string Credential { get; set; }
    }
}
