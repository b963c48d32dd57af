/*
 * Declares asynchronous user-account calls for reading and writing user attributes, fetching
 * messages, marking them read and handling a PIN code. Each method takes one args object and
 * returns its response inside an ApiResponseWrapper.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBelberelUserApiService
    {
        Task<ApiResponseWrapper<GetUserAttributesResponse>> GetUserAttributesAsync(GetUserAttributesArgs args);
        Task<ApiResponseWrapper<GetUserMessagesResponse>> GetUserMessagesAsync(GetUserMessagesArgs args);
        Task<ApiResponseWrapper<MarkAsReadResponse>> MarkAsReadAsync(MarkAsReadArgs args);
        Task<ApiResponseWrapper<SetUserAttributesResponse>> SetUserAttributesAsync(SetUserAttributesArgs args);
        /// <summary>
        /// Three PIN calls follow, to set, update and validate, and each has its own args and
        /// response types.
        /// </summary>
        Task<ApiResponseWrapper<SetUserPinCodeResponse>> SetUserPinCodeAsync(SetUserPinCodeArgs args);
        Task<ApiResponseWrapper<UpdateUserPinCodeResponse>> UpdateUserPinCodeAsync(UpdateUserPinCodeArgs args);
        Task<ApiResponseWrapper<ValidateUserPinCodeResponse>> ValidateUserPinCodeAsync(ValidateUserPinCodeArgs args);
    }
}
