using Autofac;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.Portable.Sentry.Data;
using Dordenor.Sdk.Portable.Services;

namespace Dordenor.Sdk.Portable.Sentry.Utilities
{
    public static class BreadcrumbUtil
    {
        /// <summary>
        /// Calls made before the container exists are dropped instead of failing to resolve the
        /// Sentry client.
        /// </summary>
        public static void LogBreadcrumb(Breadcrumb breadcrumb)
        {
            if (AppContainer.Container == null)
            {
                return;
            }

            AppContainer.Container.Resolve<ISentryClient>().AddTrail(breadcrumb);
        }
    }
}
