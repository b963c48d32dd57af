/*
 * Request and response for a user's attributes. The response is a string-keyed map whose object
 * values can hold any JSON value.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserAttributesArgs : IUserArgs, IPlatformArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }

    public class GetUserAttributesResponse : ServiceResponse
    {
        public Dictionary<string, object> Attributes { get; set; }
    }
}
