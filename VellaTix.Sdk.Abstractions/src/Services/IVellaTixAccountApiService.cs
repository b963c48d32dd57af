/*
 * Async account calls to the VellaTix API: authenticate, log out, register, and change, set or
 * request a reset of the local password. Each method takes one args message and returns its result
 * inside ApiResponseWrapper.
 */
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;
using Dordenor.Video.Contracts.Messages;
using BelberelLocalChangePasswordArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.LocalChangePasswordArgs;
using BelberelSetLocalPasswordArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.SetLocalPasswordArgs;
using RequestLocalPasswordResetArgs = VellaTix.Contracts.Messages.VellaTixRequestLocalPasswordResetArgs;
using LogoutArgs = VellaTix.Contracts.Messages.LogoutArgs;
using LogoutResponse = VellaTix.Contracts.Messages.LogoutResponse;
using SetLocalPasswordResult = VellaTix.Sdk.Abstractions.Contracts.Messages.SetLocalPasswordResult;
using RequestLocalPasswordResetResult = VellaTix.Sdk.Abstractions.Contracts.Messages.RequestLocalPasswordResetResult;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IVellaTixAccountApiService
    {
        Task<ApiResponseWrapper<AuthenticateResponse>> AuthenticateAsync(AuthenticateArgs args);

        Task<ApiResponseWrapper<LogoutResponse>> LogoutAsync(LogoutArgs args);

        Task<ApiResponseWrapper<RegisterResponse>> RegisterAsync(RegisterArgs args);

        Task<ApiResponseWrapper<LocalChangePasswordResult>> ChangeUserPasswordAsync(BelberelLocalChangePasswordArgs args);

        Task<ApiResponseWrapper<SetLocalPasswordResult>> SetUserPasswordAsync(BelberelSetLocalPasswordArgs args);

        /// <summary>
        /// Returns a Task like the other methods even though its name has no Async suffix.
        /// </summary>
        Task<ApiResponseWrapper<RequestLocalPasswordResetResult>> RequestPasswordReset(RequestLocalPasswordResetArgs args);
    }
}
