/*
 * Initializes context from request parameters given as a string-to-string dictionary.
 */
namespace Dordenor.Common.Contracts.ContextInitializing
{
    using System.Collections.Generic;

    public interface IContextInitializer
    {
        void Initialize(Dictionary<string, string> requestParameters);
    }
}
