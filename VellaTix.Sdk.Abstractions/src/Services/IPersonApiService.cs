/*
 * Fetches people from one args object, wrapped in an ApiResponseWrapper, with an optional
 * CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPersonApiService
    {
        Task<ApiResponseWrapper<GetPeopleResult>> GetPeopleAsync(GetPeopleArgs args, CancellationToken cancellationToken = default);
    }
}
