/*
 * Returns a session id and an optional array of playing device keys.
 */
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
    public class CreateSessionResponse : ServiceResponse
    {
        [DataMember]
        public string SessionId { get; set; }

        /// <summary>
        /// Left out of the serialized output when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string[] PlayingDeviceKeys { get; set; }
    }
}
