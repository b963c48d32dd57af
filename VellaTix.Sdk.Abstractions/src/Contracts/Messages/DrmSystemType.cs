/*
 * DRM systems marked for DataContract serialization; every member carries EnumMember, so all three
 * belong to the contract.
 */
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
        public enum DrmSystemType
        {
            [EnumMember]
            PlayReady,
            [EnumMember]
            Widevine,
            [EnumMember]
            FairPlay
        }
    }
