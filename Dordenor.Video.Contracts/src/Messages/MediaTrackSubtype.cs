/*
 * Subtypes of a media track, such as closed captions, dubbing or audio description, each marked
 * with EnumMember for DataContract serialization.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Contracts.Messages
{
	[DataContract]
	public enum MediaTrackSubtype
	{
		[EnumMember]
		ClosedCaptions		= 0,
		[EnumMember]
		Subtitles			= 1,
		[EnumMember]
		VoiceOver			= 2,
		[EnumMember]
		Dubbing				= 3,
		[EnumMember]
		Metadata			= 4,
		[EnumMember]
		AudioDescription	= 5,
		[EnumMember]
		Original			= 6,
		[EnumMember]
		Alternative			= 7,
		[EnumMember]
		Transcription		= 8
	}
}
