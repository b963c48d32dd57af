/*
 * One cancellable space request with no args, returning GetSpaceResponse inside
 * ApiResponseWrapper.
 */
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISpaceApiService
	{
		Task<ApiResponseWrapper<GetSpaceResponse>> GetSpaceAsync(CancellationToken cancellationToken = default);
	}
}
