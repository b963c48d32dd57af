/*
 * Media file formats marked for DataContract serialization, each with an explicit number, so
 * reordering the members keeps their values.
 */
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
    public enum MediaFileFormatType
    {
        [EnumMember]
        SmoothStreaming = 1, // .ism file
        [EnumMember]
        HLS = 2, // .m3u8 file
        [EnumMember]
        MP4 = 3,
        [EnumMember]
        MP4Baseline = 4,
        [EnumMember]
        Subtitles = 5,
        [EnumMember]
        Transcription = 6,
        [EnumMember]
        HDS = 7,
        /// <summary>
        /// MpegDash is 9; no member takes 8.
        /// </summary>
        [EnumMember]
        MpegDash = 9,
        [EnumMember]
        RTSP = 10,
        [EnumMember]
        MP3 = 11,
    }
}
