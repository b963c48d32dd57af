// Stand-in for Plugin.StoreReview (CrossStoreReview, Abstractions.IStoreReview): there is no store
// here, so each request is printed instead of opening one.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.StoreReview.Abstractions;

namespace Plugin.StoreReview.Abstractions
{
    public interface IStoreReview
    {
        Task RequestReview(bool testMode);

        void OpenStoreListing(string appId);
    }
}

namespace Plugin.StoreReview
{
    public static class CrossStoreReview
    {
        private static readonly RecordingStoreReview current = new RecordingStoreReview();

        /// <summary>
        /// Always true here; the plugin gives false on platforms without an implementation.
        /// </summary>
        public static bool IsSupported => true;

        public static IStoreReview Current => current;
    }

    internal sealed class RecordingStoreReview : IStoreReview
    {
        public Task RequestReview(bool testMode)
        {
            Record("review");
            return Task.CompletedTask;
        }

        public void OpenStoreListing(string appId) => Record("listing:" + appId);

        private void Record(string request) => Console.WriteLine($"[store] {request}");
    }
}
