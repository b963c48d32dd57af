using System;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Services.Implementations.DordenorApiService (018):
    // the base of the *ApiService classes, holding an IHttpClientService set to AppSettings.ApiHost.
    public abstract class DordenorApiService : IDisposable
    {
        protected readonly AppSettings appSettings;
        protected readonly ILifetimeScope scope;

        protected IHttpClientService httpClientService;

        protected IDisposable hostChangedSubscription;

        public DordenorApiService(AppSettings appSettings, ILifetimeScope scope)
        {
            this.appSettings = appSettings;
            this.scope = scope;

            SetApiBaseUrl(this.appSettings.ApiHost);

            // The host may change (e.g. chosen at the login screen); the client then follows it.
            hostChangedSubscription = this.appSettings.HostChanged.Subscribe(SetApiBaseUrl);
        }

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
