/*
 * Decides whether two profile responses match for user-state purposes by flattening selected
 * fields of each into one string and comparing the strings. The fields are agreement ids with
 * values, channel ids with their playback flags, and the codenames of contents, playlists,
 * products and regions. They also include the login and the catchup, LPVR, NPVR and timeshift
 * agreement and enable flags. Differences in any other field are ignored. A null profile flattens
 * to an empty string, so two null profiles compare equal.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Linq;
using System.Text;
using GetProfileResponse = VellaTix.Sdk.Abstractions.Contracts.Messages.GetProfileResponse;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class UserStateProfileComparer : IUserProfileComparer
    {
        public bool Compare(ProfilesContainer profilesContainer)
        {
            return Compare(profilesContainer.OldProfile, profilesContainer.NewProfile);
        }

        /// <summary>
        /// True means the profiles are treated as unchanged.
        /// </summary>
        public bool Compare(GetProfileResponse oldProfile, GetProfileResponse newProfile)
        {
            return GetProfileDataString(oldProfile) == GetProfileDataString(newProfile);
        }

        private string GetProfileDataString(GetProfileResponse getProfileResponse)
        {
            if (getProfileResponse == null)
            {
                return string.Empty;
            }

            // 300 is only the initial capacity; the builder grows as needed.
            var profileDataString = new StringBuilder(300);

            if (getProfileResponse.Agreements != null)
            {
                // A null agreement value is written as False, so null and false count as the same.
                // For example, id 5 with no value gives "5False".
                profileDataString.Append(string.Join(string.Empty, getProfileResponse.Agreements.Select(a => a.DefinitionId.ToString() + a.Value.GetValueOrDefault().ToString())));
            }

            if (getProfileResponse.AvailableChannels != null)
            {
                // The four channel flags are appended in a fixed order after the id, so a change
                // in any of them changes the string.
                profileDataString.Append(string.Join(string.Empty, getProfileResponse.AvailableChannels.Select(c => c.Id.ToString() + c.CanPlay.ToString() + c.CatchupEnabled.ToString() + c.NpvrEnabled.ToString() + c.TimeshiftEnabled.ToString())));
            }

            if (getProfileResponse.Contents != null)
            {
                profileDataString.Append(string.Join(string.Empty, getProfileResponse.Contents.Select(c => c.ContentCodename)));
            }

            if (getProfileResponse.Playlists != null)
            {
                // Codenames from every playlist group are flattened in dictionary order, and a
                // null group contributes nothing.
                profileDataString.Append(string.Join(string.Empty, getProfileResponse.Playlists.SelectMany(kvp => kvp.Value == null ? string.Empty : string.Join(string.Empty, kvp.Value.Select(pl => pl.Codename)))));
            }

            if (getProfileResponse.Products != null)
            {
                profileDataString.Append(string.Join(string.Empty, getProfileResponse.Products.Select(p => p.ProductCodename)));
            }

            if (getProfileResponse.Regions != null)
            {
                profileDataString.Append(string.Join(string.Empty, getProfileResponse.Regions.Select(r => r.Codename)));
            }

            // Scalar fields are appended in a fixed order because the strings are compared as a
            // whole.
            profileDataString.Append(getProfileResponse.CatchupAgreementMissing);
            profileDataString.Append(getProfileResponse.CatchupEnabled);
            profileDataString.Append(getProfileResponse.Login);
            profileDataString.Append(getProfileResponse.LpvrAgreementMissing);
            profileDataString.Append(getProfileResponse.LpvrEnabled);
            profileDataString.Append(getProfileResponse.NpvrAgreementMissing);
            profileDataString.Append(getProfileResponse.NpvrEnabled);
            profileDataString.Append(getProfileResponse.TimeshiftAgreementMissing);
            profileDataString.Append(getProfileResponse.TimeshiftEnabled);

            return profileDataString.ToString();
        }
    }
}
