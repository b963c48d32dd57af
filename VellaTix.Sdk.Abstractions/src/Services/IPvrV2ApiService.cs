/*
 * Asynchronous query for recordings, using externally aliased argument and response types, with
 * the response returned inside ApiResponseWrapper.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using GetRecordingsV2Args = Dordenor.Video.Pvr.Messages.GetRecordingsV2Args;
using GetRecordingsV2Response = Dordenor.Video.Pvr.Messages.GetRecordingsV2Response;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IPvrV2ApiService
	{
		Task<ApiResponseWrapper<GetRecordingsV2Response>> GetRecordingsAsync(GetRecordingsV2Args args);
	}
}
