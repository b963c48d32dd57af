/*
 * Client contract for asking the server which platform codename this device is allowed; the
 * updater depends on it.
 */
using System.Threading.Tasks;
using Beltetec.Portable.Contracts;
using VellaTix.Sdk.Abstractions.Data;

namespace Beltetec.Portable.Services.Implementations
{
	public interface IDevicePlatformApiService 
	{

#nullable enable
		Task<ApiResponseWrapper<AllowedPlatformResponse>> GetPlatformCodename();
#nullable disable
	}
}
