/*
 * Breadcrumb kinds; default(BreadcrumbType) is Navigation, the first member.
 */
namespace Dordenor.Sdk.Portable.Sentry.Data
{
    // https://github.com/getsentry/sentry/blob/master/src/sentry/protocol/types.py#L6
    public enum BreadcrumbType
    {
        Navigation,
        Http,
        Action
    }
}
