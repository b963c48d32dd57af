/*
 * Base class for API services that keeps an IHttpClientService pointed at the current API host.
 * The public constructor resolves a client from the Autofac scope and, whenever
 * AppSettings.HostChanged emits, disposes that client and resolves a fresh one aimed at the new
 * host. The protected constructor takes a client it is given and sets its base URL once. Dispose
 * ends only the host-change subscription.
 */
using System;
using Autofac;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public abstract class DordenorApiService : IDisposable
    {
        protected readonly AppSettings appSettings;
        protected readonly ILifetimeScope scope;

        protected IHttpClientService httpClientService;

        /// <summary>
        /// Null when the protected constructor is used, which is why Dispose uses the
        /// null-conditional call.
        /// </summary>
        protected IDisposable hostChangedSubscription;

        public DordenorApiService(AppSettings appSettings, ILifetimeScope scope)
        {
            this.appSettings = appSettings;
            this.scope = scope;

            // Assign ApiHost from settings
            SetApiBaseUrl(this.appSettings.ApiHost);

            // We need to be sure we are using an updated url. In case user changed the host at the login screen, we will need to use the new one.
            hostChangedSubscription = this.appSettings.HostChanged.Subscribe(SetApiBaseUrl);
        }

        /// <summary>
        /// For services given their client: it is pointed at ApiHost once and does not follow
        /// later host changes.
        /// </summary>
        protected DordenorApiService(IHttpClientService httpClientService, AppSettings appSettings)
        {
            this.appSettings = appSettings;
            this.httpClientService = httpClientService;
            this.httpClientService.SetApiBaseUrl(this.appSettings.ApiHost);
        }

        /// <summary>
        /// Needs scope, which only the public constructor sets. A new client is resolved on each
        /// host change rather than retargeting the old one, because HttpClient refuses base-address
        /// changes once it has sent a request.
        /// </summary>
        protected void SetApiBaseUrl(string apiHost)
        {
            (httpClientService as IDisposable)?.Dispose();

            httpClientService = scope.Resolve<IHttpClientService>();
            httpClientService.SetApiBaseUrl(apiHost);
        }

        #region IDisposable Support

        protected bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeat calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    hostChangedSubscription?.Dispose();
                    hostChangedSubscription = null;
                }

                disposed = true;
            }
        }
        #endregion
    }
}
