// Stand-in for the FFImageLoading core the app sets up (ImageService, Config.Configuration,
// Cache.DownloadCache, Exceptions, Work.TaskParameter, DownloadInformation). ImageService completes
// the configuration; DownloadCache downloads with the configured HttpClient and header timeout.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace FFImageLoading
{
    public interface IImageService
    {
        void Initialize(FFImageLoading.Config.Configuration configuration);
    }

    public class ImageService : IImageService
    {
        public static IImageService Instance { get; } = new ImageService();

        /// <summary>
        /// Only fills in a missing HttpClient and DownloadCache and keeps any already set. Unlike
        /// FFImageLoading's ImageService, it builds no work scheduler and no memory or disk cache,
        /// so the other Configuration values are kept but never read.
        /// </summary>
        public void Initialize(FFImageLoading.Config.Configuration configuration)
        {
            configuration.HttpClient ??= new HttpClient();
            configuration.DownloadCache ??= new FFImageLoading.Cache.DownloadCache(configuration);
        }
    }

    public class DownloadInformation
    {
    }
}

namespace FFImageLoading.Work
{
    public class TaskParameter
    {
    }
}

namespace FFImageLoading.Exceptions
{
    public class DownloadHeadersTimeoutException : Exception
    {
        public DownloadHeadersTimeoutException() : base("Headers timeout")
        {
        }
    }
}

namespace FFImageLoading.Config
{
    public class Configuration
    {
        public bool InvalidateLayout { get; set; } = true;
        public int SchedulerMaxParallelTasks { get; set; }
        public int DecodingMaxParallelTasks { get; set; }
        public bool TransformPlaceholders { get; set; }
        public bool FadeAnimationForCachedImages { get; set; }
        public int MaxMemoryCacheSize { get; set; }
        public bool BitmapOptimizations { get; set; }
        public bool FadeAnimationEnabled { get; set; }
        public int DelayInMs { get; set; }
        public int FadeAnimationDuration { get; set; }
        public bool AnimateGifs { get; set; }
        public bool ExecuteCallbacksOnUIThread { get; set; }
        public HttpClient HttpClient { get; set; }
        /// <summary>Seconds to wait for the response headers.</summary>
        public int HttpHeadersTimeout { get; set; } = 10;
        public FFImageLoading.Cache.DownloadCache DownloadCache { get; set; }
    }
}

namespace FFImageLoading.Cache
{
    /// <summary>
    /// Stores nothing on disk, unlike FFImageLoading's DownloadCache, so each DownloadAsync call
    /// fetches the URL again.
    /// </summary>
    public class DownloadCache
    {
        public DownloadCache(FFImageLoading.Config.Configuration configuration)
        {
            Configuration = configuration;
        }

        protected FFImageLoading.Config.Configuration Configuration { get; }

        /// <summary>
        /// Downloads the bytes at <paramref name="url"/>; headers that do not come within
        /// HttpHeadersTimeout seconds raise DownloadHeadersTimeoutException.
        /// </summary>
        protected virtual async Task<byte[]> DownloadAsync(string url, CancellationToken token, HttpClient client,
            FFImageLoading.Work.TaskParameter parameters, DownloadInformation downloadInformation)
        {
            using var headersTimeout = CancellationTokenSource.CreateLinkedTokenSource(token);
            headersTimeout.CancelAfter(TimeSpan.FromSeconds(Configuration.HttpHeadersTimeout));
            HttpResponseMessage response;
            try
            {
                response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, headersTimeout.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (!token.IsCancellationRequested)
            {
                throw new FFImageLoading.Exceptions.DownloadHeadersTimeoutException();
            }

            using (response)
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync(token).ConfigureAwait(false);
            }
        }
    }
}

// Imported by the callers with no member used: the namespace only.
namespace FFImageLoading.Transformations
{
    internal static class NamespaceMarker
    {
    }
}
