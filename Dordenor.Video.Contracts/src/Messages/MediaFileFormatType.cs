/*
 * Media file delivery formats, each marked with EnumMember so DataContractSerializer writes them
 * by name.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Contracts.Messages
{
	[DataContract]
	public enum MediaFileFormatType
	{
		[EnumMember]
		SmoothStreaming	= 1,
		[EnumMember]
		HLS				= 2,
		[EnumMember]
		MP4				= 3,
		[EnumMember]
		MP4Baseline		= 4,
		[EnumMember]
		Subtitles		= 5,
		[EnumMember]
		Transcription	= 6,
		[EnumMember]
		HDS				= 7,
		/// <summary>
		/// The numbering jumps from 7 to 9, so casting 8 gives a value that has no name.
		/// </summary>
		[EnumMember]
		MpegDash		= 9,
		[EnumMember]
		RTSP			= 10,
		[EnumMember]
		MP3				= 11
	}
}
