using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Sentry.Data;

namespace VellaTix.Sdk.Portable.Services
{
    /// <summary>
    /// Error reporting: a trail of breadcrumbs and the events captured with it.
    /// </summary>
    public interface ISentryClient
    {
        string Environment { get; set; }
        string Release { get; set; }
        string Platform { get; set; }
        bool IgnoreBreadcrumbs { get; set; }

        void AddTrail(Breadcrumb breadcrumb);
        string Capture(SentryEvent @event);
        Task<string> CaptureAsync(SentryEvent @event);
    }
}
