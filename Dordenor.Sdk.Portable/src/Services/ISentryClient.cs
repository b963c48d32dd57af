using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Portable.Sentry.Data;
using Dordenor.Sdk.Portable.Sentry.Logging;

namespace Dordenor.Sdk.Portable.Services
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

        /// <summary>
        /// Applied to every packet before it is written out.
        /// </summary>
        IScrubber LogScrubber { get; set; }

        void AddTrail(Breadcrumb breadcrumb);

        /// <summary>
        /// Each plugin adds one tag to every captured event.
        /// </summary>
        void RegisterPlugins(params ITagPlugin[] tagPlugins);

        /// <summary>
        /// Returns the id of the captured event, or null when nothing was captured.
        /// </summary>
        string Capture(SentryEvent @event);

        Task<string> CaptureAsync(SentryEvent @event);
    }
}
