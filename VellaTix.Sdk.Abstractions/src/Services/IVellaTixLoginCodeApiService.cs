/*
 * Generates a login code, checks it and gets a token for it; only generation carries the Async
 * suffix, though all three return tasks.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IVellaTixLoginCodeApiService
    {
        Task<ApiResponseWrapper<CheckLoginCodeResponse>> CheckLoginCode(CheckLoginCodeArgs args);
        Task<ApiResponseWrapper<GenerateLoginCodeResponse>> GenerateLoginCodeAsync(GenerateLoginCodeArgs args);
        Task<ApiResponseWrapper<GetTokenForLoginCodeResponse>> GetTokenForLoginCode(GetTokenForLoginCodeArgs args);
    }
}
