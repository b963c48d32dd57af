/*
 * Sends GET requests for person data to endpoints under the "Person" path, using the
 * httpClientService inherited from DordenorApiService, and returns its wrapped responses. The
 * people-list and person-with-movies calls first write the device platform codename onto the
 * caller's args object, so the call changes that object. Each request is described by an
 * ApiRequestData holding the relative path and the args.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Services.Implementations;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VellaTix.Sdk.Portable.Services
{
    public class PersonApiService : DordenorApiService, IPersonApiService
    {
        private readonly IDevicePlatform devicePlatform;

        private readonly string serviceCodename = "Person";

        public PersonApiService(AppSettings appSettings, ILifetimeScope scope, IDevicePlatform devicePlatform) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
        }

        /// <summary>
        /// The cancellation token is passed on to the request. The default token never cancels.
        /// </summary>
        public Task<ApiResponseWrapper<GetPeopleResult>> GetPeopleAsync(GetPeopleArgs args, CancellationToken cancellationToken = default)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;

            // Passes a serializer map keyed by property type with the request, so that string[]
            // properties are written by the function below.
            return httpClientService.DoGetAsync<GetPeopleArgs, GetPeopleResult>(new ApiRequestData<GetPeopleArgs>($"{serviceCodename}/GetPeople", args) 
            { 
                CancellationToken = cancellationToken,
                SerializerFuncs = new Dictionary<System.Type, System.Func<string, object, string>>
                {
                    { typeof(string[]), (string propertyName, object value) => 
                        {
                            // Stays empty when the value is not a string[], for example when it is
                            // null.
                            var result = string.Empty;

                            if (value is string[] array)
                            {
                                // Each element becomes its own name=value pair, joined by &. For
                                // example, Ids with ["a","b"] gives "Ids=a&Ids=b", and an empty
                                // array gives an empty string.
                                result = string.Join("&", array.Select(x => $"{propertyName}={x}"));
                            }

                            return result;
                        } 
                    }
                }
            });
        }

        /// <summary>
        /// Unlike the other two calls, this one sets no platform codename and takes no cancellation
        /// token.
        /// </summary>
        public Task<ApiResponseWrapper<GetPersonResult>> GetPersonAsync(GetPersonArgs args)
        {
            return httpClientService.DoGetAsync<GetPersonArgs, GetPersonResult>(new ApiRequestData<GetPersonArgs>($"{serviceCodename}/GetPerson", args));
        }

        public Task<ApiResponseWrapper<GetPersonWithMoviesResult>> GetPersonWithMoviesAsync(GetPersonWithMoviesArgs args, CancellationToken cancellationToken = default)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;

            return httpClientService.DoGetAsync<GetPersonWithMoviesArgs, GetPersonWithMoviesResult>(new ApiRequestData<GetPersonWithMoviesArgs>($"{serviceCodename}/GetPersonWithMovies", args) { CancellationToken = cancellationToken });
        }
    }
}
