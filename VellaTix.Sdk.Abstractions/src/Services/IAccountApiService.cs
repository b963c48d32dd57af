/*
 * Declares the account operations as asynchronous calls, one per endpoint, each returning a task
 * of a wrapped response. Every method except account deletion takes a single argument object. The
 * aliases below draw argument and response types from two places: the SDK's own message contracts
 * and the shared VellaTix.Contracts messages.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;
using BelberelLocalChangePasswordArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.LocalChangePasswordArgs;
using BelberelSetLocalPasswordArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.SetLocalPasswordArgs;
using RequestLocalPasswordResetArgs = VellaTix.Contracts.Messages.VellaTixRequestLocalPasswordResetArgs;
using AuthenticateArgs = VellaTix.Contracts.Messages.AuthenticateArgs;
using RefreshAuthTokenArgs = VellaTix.Contracts.Messages.RefreshAuthTokenArgs;
using RefreshAuthTokenResponse = VellaTix.Contracts.Messages.RefreshAuthTokenResponse;
using RegisterArgs = VellaTix.Contracts.Messages.RegisterArgs;
using RegisterResponse = VellaTix.Contracts.Messages.RegisterResponse;
using RevokeUserSessionsArgs = VellaTix.Contracts.Messages.RevokeUserSessionsArgs;
using RevokeUserSessionsResponse = VellaTix.Contracts.Messages.RevokeUserSessionsResponse;
using VerifyUserByCurrentAuthMethodArgs = VellaTix.Contracts.Messages.VerifyUserByCurrentAuthMethodArgs;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Account endpoints; every call returns its response inside ApiResponseWrapper, which has to
    /// be checked before the payload is used.
    /// </summary>
    public interface IAccountApiService
    {
        /// <summary>
        /// The authentication response is generic, and here it is parameterised with
        /// GetProfileResponse, so login and profile types are coupled in this signature.
        /// </summary>
        Task<ApiResponseWrapper<AuthenticateResponse<GetProfileResponse>>> AuthenticateAsync(AuthenticateArgs args);
        Task<ApiResponseWrapper<LogoutResponse>> LogoutAsync(LogoutArgs args);
        Task<ApiResponseWrapper<RegisterResponse>> RegisterAsync(RegisterArgs args);
        /// <summary>
        /// This method and SetUserPasswordAsync take the Belberel-aliased argument types, which
        /// come from the SDK's own messages namespace rather than VellaTix.Contracts.
        /// </summary>
        Task<ApiResponseWrapper<LocalChangePasswordResult>> ChangeUserPasswordAsync(BelberelLocalChangePasswordArgs args);
        Task<ApiResponseWrapper<SetLocalPasswordResult>> SetUserPasswordAsync(BelberelSetLocalPasswordArgs args);
        /// <summary>
        /// It returns a task like the other members and is awaited the same way, though its name
        /// has no Async suffix.
        /// </summary>
        Task<ApiResponseWrapper<RequestLocalPasswordResetResult>> RequestPasswordReset(RequestLocalPasswordResetArgs args);
        Task<ApiResponseWrapper<RevokeUserSessionsResponse>> RevokeUserSessionsAsync(RevokeUserSessionsArgs args);
        /// <summary>
        /// Refreshes the auth token.
        /// </summary>
        Task<ApiResponseWrapper<RefreshAuthTokenResponse>> RefreshAuthTokenAsync(RefreshAuthTokenArgs args);
        Task<ApiResponseWrapper<VerifyUserByCurrentAuthenticationMethodResponse>> VerifyUserByCurrentAuthenticationAsync(VerifyUserByCurrentAuthMethodArgs args);
        /// <summary>
        /// Takes no arguments, so it acts on the current session's account.
        /// </summary>
        Task<ApiResponseWrapper<DeleteAccountResponse>> DeleteAccountAsync();
        Task<ApiResponseWrapper<UserDataResponse>> SetUserDataAsync(UserDataArgs args);
    }
}
