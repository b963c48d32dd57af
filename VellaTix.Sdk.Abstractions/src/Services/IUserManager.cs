/*
 * The user session. It exposes login-state flags, user info and profile, observables for
 * registration, profile readiness and user-state changes, and asynchronous authentication, token
 * refresh, logout, registration and account operations.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using UserInfo = Dordenor.Sdk.Abstractions.Data.UserInfo;
using RegisterResponse = VellaTix.Contracts.Messages.RegisterResponse;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IUserManager
	{
		bool IsLogoutInProgress { get; set; }
		
		bool IsLoggedIn { get; }

		UserInfo UserInfo { get; set; }
		
		GetProfileResponse UserProfile { get; set; }

		IObservable<RegisterResponse> WhenRegistrationCompleted { get; }

		IObservable<ProfilesContainer> WhenUserProfileReady { get; }

		IObservable<UserInfo> WhenUserStateChanged { get; }
		
		/// <summary>
		/// Unlike IsLogoutInProgress, IsSessionRevoking has no setter in the interface.
		/// </summary>
		bool IsSessionRevoking { get; }

		Task<bool> AuthenticateAsync(string login, string password, IDictionary<string, string> additionalInfo, bool saveCredentials);

		Task SaveAuthenticationData(string token, DateTimeOffset? tokenExpiration, string refreshToken);

		Task GetUserProfileAsync();

		Task<bool> LogInAgainAsync();
		
		Task LogoutAsync();
		
		Task<bool> LogoutAllDevicesAsync();
		
		Task<bool> RefreshAuthTokenAsync();
		
		/// <summary>
		/// Beyond email, password and agreements, every parameter is optional: additionalInfo,
		/// telephoneNumber and billingAddress all default to null.
		/// </summary>
		Task<bool> RegisterAsync(string email, string password, IDictionary<string, bool> agreements,
			IDictionary<string, string> additionalInfo = null, string telephoneNumber = null, BillingAddress billingAddress = null);

		Task UpdateUserPasswordAsync(string password);

		void HandleExpiredSession();
		
		void SetSessionRevoking();

		void ResetSessionRevoking();

		/// <summary>
		/// additionalInfo here is a concrete Dictionary, whereas AuthenticateAsync accepts any
		/// IDictionary.
		/// </summary>
		Task<bool> VerifyUserByCurrentAuthenticationAsync(string login, string password, Dictionary<string, string> additionalInfo);

		Task<bool> DeleteUserAccount();

		Task<bool> UpdateUserDataAsync(BillingAddress billingAddress);
	}
}
