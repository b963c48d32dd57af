/*
 * Playback condition bit flags, marked with EnumMember so DataContractSerializer writes them by
 * name.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Contracts.Messages
{
	[DataContract]
	[System.Flags]
	public enum PlaybackConditionFlags
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		Blackouted = 1
	}
}
