using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Data
{
	/// <summary>
	/// The user's profile before and after IUserManager reloaded it (the Dordenor ProfilesContainer holds the older
	/// VellaTix.Contracts profile; IUserManager.UserProfile is this part's GetProfileResponse).
	/// </summary>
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
