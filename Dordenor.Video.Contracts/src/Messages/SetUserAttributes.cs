using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Sets free-form user attributes (read back by GetUserAttributes); each value must be serializable.
    /// </summary>
    public class SetUserAttributesArgs : IUserArgs, IPlatformArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public Dictionary<string, object> Attributes { get; set; }
    }

    /// <summary>
    /// Carries only the base response.
    /// </summary>
    public class SetUserAttributesResponse : ServiceResponse
    {
    }
}
