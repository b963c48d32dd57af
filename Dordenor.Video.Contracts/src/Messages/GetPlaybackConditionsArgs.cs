/*
 * Data contract request listing the content IDs to look up; the ID array is marked as a required
 * data member.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Contracts.Messages
{
    [DataContract]
    public class GetPlaybackConditionsArgs
    {
        /// <summary>
        /// Content Ids
        /// </summary>
        [DataMember(IsRequired = true)]
        public int[] ContentIds { get; set; }
    }
}
