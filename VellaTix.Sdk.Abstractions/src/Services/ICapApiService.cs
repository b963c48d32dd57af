/*
 * Pings the CAP service; its base URL and timeout are write-only settings with no getters.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface ICapApiService
    {
        string CapBaseUrl { set; }
        TimeSpan CapTimeout { set; }

        Task<ApiResponseWrapper<PingResponse>> PingAsync(PingArgs args);
    }
}
