/*
 * Asynchronous handling of an exception, either alone or together with an ApiResponseWrapper whose
 * payload derives from ServiceResponse.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IUnknownErrorManager
	{
		Task HandleAsync(Exception ex);

		Task HandleAsync<TOut>(Exception ex, ApiResponseWrapper<TOut> response) where TOut : ServiceResponse;
	}
}
