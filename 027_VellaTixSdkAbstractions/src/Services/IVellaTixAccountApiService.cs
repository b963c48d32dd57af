using VellaTix.Contracts.Messages;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Account calls for sign-in, sign-out, registration and passwords. Each call returns its
    /// result inside an ApiResponseWrapper.
    /// </summary>
    public interface IVellaTixAccountApiService
    {
        Task<ApiResponseWrapper<AuthenticateResponse>> AuthenticateAsync(AuthenticateArgs args);

        Task<ApiResponseWrapper<LogoutResponse>> LogoutAsync(LogoutArgs args);

        Task<ApiResponseWrapper<RegisterResponse>> RegisterAsync(RegisterArgs args);

        /// <summary>
        /// Changing a password and setting one are separate calls, each with its own args and
        /// result types.
        /// </summary>
        Task<ApiResponseWrapper<LocalChangePasswordResult>> ChangeUserPasswordAsync(BelberelLocalChangePasswordArgs args);

        Task<ApiResponseWrapper<SetLocalPasswordResult>> SetUserPasswordAsync(BelberelSetLocalPasswordArgs args);

        /// <summary>
        /// Has no Async suffix, unlike its siblings, though it returns a Task just the same.
        /// </summary>
        Task<ApiResponseWrapper<RequestLocalPasswordResetResult>> RequestPasswordReset(RequestLocalPasswordResetArgs args);
    }
}
