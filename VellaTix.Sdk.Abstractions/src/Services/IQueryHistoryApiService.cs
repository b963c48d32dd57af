/*
 * Asynchronous clearing and reading of a user's history, each with its own args type and each
 * returning its response inside ApiResponseWrapper.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IQueryHistoryApiService
	{
		Task<ApiResponseWrapper<ClearHistoryResponse>> ClearUserHistoryAsync(ClearUserHistoryArgs args);
		Task<ApiResponseWrapper<GetUserHistoryResponse>> GetUserHistoryAsync(GetUserHistoryArgs args);
	}
}
