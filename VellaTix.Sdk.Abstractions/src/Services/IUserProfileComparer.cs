/*
 * Two Compare overloads returning bool: one over a ProfilesContainer, and one over an old and a
 * new profile.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IUserProfileComparer
	{
		bool Compare(ProfilesContainer profilesContainer);
		bool Compare(GetProfileResponse oldProfile, GetProfileResponse newProfile);
	}
}
