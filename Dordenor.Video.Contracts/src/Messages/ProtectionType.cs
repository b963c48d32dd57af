/*
 * Content protection schemes such as PlayReady, Cenc and FairPlay, used in DataContract
 * serialization.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Contracts.Messages
{
	[DataContract]
	public enum ProtectionType
	{
		[EnumMember]
		None		= 0,
		[EnumMember]
		PlayReady	= 1,
		/// <summary>
		/// AES has no EnumMember attribute, so DataContractSerializer leaves it out of the
		/// contract.
		/// </summary>
		AES			= 2,
		[EnumMember]
		Token 		= 3,
		[EnumMember]
		Cenc		= 4,
		[EnumMember]
		FairPlay 	= 5
	}
}
