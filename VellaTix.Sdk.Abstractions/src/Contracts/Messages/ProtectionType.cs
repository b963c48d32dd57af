/*
 * Content protection kinds marked for DataContract serialization, numbered 0 to 5 in declaration
 * order.
 */
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
    public enum ProtectionType
    {
        [EnumMember]
        None,
        [EnumMember]
        PlayReady,
        /// <summary>
        /// AES takes 2 from its position, so moving it would renumber Token, Cenc and FairPlay.
        /// </summary>
        AES,
        [EnumMember]
        Token,
        [EnumMember]
        Cenc,
        [EnumMember]
        FairPlay
    }
}
