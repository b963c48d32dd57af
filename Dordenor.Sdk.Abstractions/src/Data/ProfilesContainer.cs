/*
 * Pairs the previous and the new GetProfileResponse. Both are set by the constructor, which does
 * not check them for null, and they can't be changed from outside.
 */
using VellaTix.Contracts.Messages;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class ProfilesContainer
	{
		public ProfilesContainer(GetProfileResponse oldProfile, GetProfileResponse newProfile)
		{
			OldProfile = oldProfile;
			NewProfile = newProfile;
		}

		public GetProfileResponse OldProfile { get; private set; }

		public GetProfileResponse NewProfile { get; private set; }
	}
}
