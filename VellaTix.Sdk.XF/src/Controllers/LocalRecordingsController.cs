/*
 * Shows the recordings held by the local PVR manager. On every appearance it refreshes the
 * manager's data, fetches the recording tiles, tags each as a local recording, sorts them by start
 * time and replaces ItemsSource, setting ShowNoRecordedInfo when the list is empty. The loading
 * indicator is started only on the first appearance, after which IsLoaded is set. A
 * "DeleteLocalRecording" message removes the tile with the same Id and recomputes the empty flag,
 * and Dispose ends that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <Summary>
    /// Controller used for visualization of local recordings.
    /// </Summary>
    public class LocalRecordingsController : BaseController<RecordingsModel>, IAppearingAsync
    {
        private readonly ILocalPvrRecordingsManager localPvrRecordingsManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalRecordingsController"/> class.
        /// </summary>
        public LocalRecordingsController(ILocalPvrRecordingsManager localPvrRecordingsManager)
        {
            this.localPvrRecordingsManager = localPvrRecordingsManager;

            MessagingCenter.Subscribe<RemoveRecordingCommand, RecordingTileModel>(
                this,
                "DeleteLocalRecording",
                (sender, arg) => { this.DeleteRecording(arg); });
        }

        /// <inheritdoc/>
        public async Task OnAppearingAsync()
        {
            // Only the first appearance shows the loading state; later appearances reload quietly,
            // though FinishDataLoad still runs each time.
            if (!this.IsLoaded)
            {
                this.StartDataLoad(true);
            }
            
            await this.GetLocalRecordings();
            this.FinishDataLoad();
            this.IsLoaded = true;
        }

        private async Task GetLocalRecordings()
        {
            // This refresh finishes before the tiles are requested, so the tiles are built after
            // it completes.
            await this.localPvrRecordingsManager.GetRecordingsDataAsync();
            
            // OfType keeps only RecordingTileModel tiles; the result is a lazy query enumerated by
            // both the loop and the sort below.
            var localRecordings = (await this.localPvrRecordingsManager.GetRecordingTilesAsync("recording-asset-small-photo", 12)).OfType<RecordingTileModel>();
            foreach (var talladexTileModel in localRecordings)
            {
                talladexTileModel.RecordingType = RecordingType.Local;
            }

            // Tiles are sorted by Start in ascending order, and the empty flag is true exactly
            // when no tile remains.
            this.Model.ItemsSource = new ThreadSafeObservableCollection<IBaseTileModel>(localRecordings.OrderBy(x => x.Start));
            this.Model.ShowNoRecordedInfo = this.Model.ItemsSource.Count == 0;
        }

        private void DeleteRecording(RecordingTileModel itemToDelete)
        {
            // Tiles are matched by Id, and only the first match is removed.
            var tileToRemove = this.Model.ItemsSource.FirstOrDefault(x => x.Id == itemToDelete.Id);

            if (tileToRemove != null)
            {
                this.Model.ItemsSource.Remove(tileToRemove);
                // The empty flag changes only when a tile was actually removed; an unknown Id
                // leaves the list and the flag as they were.
                this.Model.ShowNoRecordedInfo = !this.Model.ItemsSource.Any();
            }
        }

        #region IDisposable

        private bool disposed;

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the unsubscribe and base.Dispose run once.
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            if (disposing)
            {
                MessagingCenter.Unsubscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteLocalRecording");
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
