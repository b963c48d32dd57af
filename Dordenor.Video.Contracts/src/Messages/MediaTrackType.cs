/*
 * Kinds of media track, Video, Audio or Text, marked with EnumMember for DataContract
 * serialization.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Contracts.Messages
{
	[DataContract]
	public enum MediaTrackType
	{
		[EnumMember]
		Video	= 0,
		[EnumMember]
		Audio	= 1,
		[EnumMember]
		Text	= 2
	}
}
