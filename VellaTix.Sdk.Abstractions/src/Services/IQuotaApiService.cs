/*
 * Asynchronous reading and setting of a quota, each with its own args type and each returning its
 * response inside ApiResponseWrapper.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IQuotaApiService
	{
		Task<ApiResponseWrapper<GetQuotaResponse>> GetQuotaAsync(GetQuotaArgs args);
		Task<ApiResponseWrapper<SetQuotaResponse>> SetQuotaAsync(SetQuotaArgs args);
	}
}
