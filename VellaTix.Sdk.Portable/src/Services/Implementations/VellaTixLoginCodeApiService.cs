/*
 * Wraps the login-code endpoints: generating a code, checking it and exchanging it for a token.
 * All three are POSTs under the VellaTixLoginCode prefix. Each supplies its own serializer
 * settings with Newtonsoft type-name handling turned off, so no .NET type names are written into
 * the JSON. Only CheckLoginCode attaches the current token.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class VellaTixLoginCodeApiService : DordenorApiService, IVellaTixLoginCodeApiService
    {
        private readonly ITokenManager tokenManager;
        private readonly string serviceCodename = "VellaTixLoginCode";

        public VellaTixLoginCodeApiService(AppSettings appSettings, ILifetimeScope scope, ITokenManager tokenManager) : base(appSettings, scope)
        {
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<CheckLoginCodeResponse>> CheckLoginCode(CheckLoginCodeArgs args)
        {
            // Checking a code sends the current token from the token manager; the other two calls
            // send the caller's args unchanged.
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<CheckLoginCodeArgs, CheckLoginCodeResponse>(new ApiRequestData<CheckLoginCodeArgs>(serviceCodename + "/CheckLoginCode", args)
            {
                JsonSerializerSettings = new StandardJsonSerializerSettings { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None }
            });
        }

        public Task<ApiResponseWrapper<GenerateLoginCodeResponse>> GenerateLoginCodeAsync(GenerateLoginCodeArgs args)
        {
            return httpClientService.DoPostAsync<GenerateLoginCodeArgs, GenerateLoginCodeResponse>(new ApiRequestData<GenerateLoginCodeArgs>(serviceCodename + "/GenerateLoginCode", args)
            {
                JsonSerializerSettings = new StandardJsonSerializerSettings { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None }
            });
        }

        /// <summary>
        /// This method returns the token for a code but does not pass it to the token manager.
        /// </summary>
        public Task<ApiResponseWrapper<GetTokenForLoginCodeResponse>> GetTokenForLoginCode(GetTokenForLoginCodeArgs args)
        {
            return httpClientService.DoPostAsync<GetTokenForLoginCodeArgs, GetTokenForLoginCodeResponse>(new ApiRequestData<GetTokenForLoginCodeArgs>(serviceCodename + "/GetTokenForLoginCode", args)
            {
                JsonSerializerSettings = new StandardJsonSerializerSettings { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None }
            });
        }
    }
}
