/*
 * Renewal periods. Under DataContract serialization, Month, Week and Specific are written as "Mo",
 * "We" and "Spc", while None keeps its own name.
 */
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
    public enum RenewalPeriod
    {
        [EnumMember(Value = "Mo")]
        Month = 0,
        [EnumMember(Value = "We")]
        Week = 1,
        [EnumMember(Value = "Spc")]
        Specific = 2,
        [EnumMember]
        None = 3
    }
}
