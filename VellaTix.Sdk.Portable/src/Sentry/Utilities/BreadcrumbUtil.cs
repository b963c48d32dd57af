/*
 * Forwards a breadcrumb to the trail of the Sentry client resolved from the container, and does
 * nothing when the application container has not been created yet.
 */
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Utils;

namespace VellaTix.Sdk.Portable.Sentry.Utilities
{
    public static class BreadcrumbUtil
    {
        public static void LogBreadcrumb(Breadcrumb breadcrumb)
        {
            if (Infrastructure.AppContainer.Container == null)
                return;

            SingletonUtil.Resolve<ISentryClient>()
                .AddTrail(breadcrumb);
        }
    }
}
