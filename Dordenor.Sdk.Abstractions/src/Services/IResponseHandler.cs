/*
 * Dispatches an API response to a success callback or to optional API-error and response-error
 * callbacks, in either async Func<Task> form or synchronous Action form.
 */
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IResponseHandler
    {
        Task HandleAsync<T>(ApiResponseWrapper<T> response, Func<Task> apiSuccessAction, Func<Task> apiErrorAction = null, Func<Task> responseErrorAction = null) where T : ServiceResponse;

        Task HandleAsync<T>(ApiResponseWrapper<T> response, Action apiSuccessAction, Action apiErrorAction = null, Action responseErrorAction = null) where T : ServiceResponse;

        /// <summary>
        /// Builds an error message from a service result; errorMessage is optional.
        /// </summary>
        string GetErrorMessageBaseOnResponse(ServiceResponse.ServiceResult serviceResult, string errorMessage = null);
    }
}
