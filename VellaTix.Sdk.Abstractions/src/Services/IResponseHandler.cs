/*
 * Routes an API response to callbacks: a required success callback and two optional error
 * callbacks. Each is offered both as Func<Task> and as a synchronous Action overload.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IResponseHandler
	{
		/// <summary>
		/// T must derive from ServiceResponse, so only wrappers with such payloads can be passed
		/// in.
		/// </summary>
		Task HandleAsync<T>(ApiResponseWrapper<T> response, Func<Task> apiSuccessAction, Func<Task> apiErrorAction = null, Func<Task> responseErrorAction = null) where T : ServiceResponse;
		Task HandleAsync<T>(ApiResponseWrapper<T> response, Action apiSuccessAction, Action apiErrorAction = null, Action responseErrorAction = null) where T : ServiceResponse;
		string GetErrorMessageBaseOnResponse(ServiceResponse.ServiceResult serviceResult, string errorMessage = null);
	}
}
