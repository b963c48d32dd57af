using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	/// <summary>
	/// Contract for reading the user's profile and setting user data.
	/// </summary>
	public interface IUserProfileApiService
	{
		/// <summary>
		/// Returns an user's profile.
		/// </summary>
		Task<ApiResponseWrapper<GetProfileResponse>> GetUserProfileAsync(GetProfileArgs args, CancellationToken cancellationToken = default);
		
		/// <summary>
		/// Sets user data
		/// </summary>
		Task<ApiResponseWrapper<SetUserDataResponse>> SetUserData(SetUserDataArgs args);
	}
}
