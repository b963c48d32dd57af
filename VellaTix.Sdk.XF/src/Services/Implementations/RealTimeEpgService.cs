/*
 * Polls a real-time EPG API on a repeating timer and broadcasts updated entities through the
 * Xamarin.Forms MessagingCenter. Start lazily builds the timer from configuration and starts it;
 * Stop only pauses it, so a later Start resumes the same timer. Each tick fetches update data and
 * hands it to the response handler, whose callback sends the message only when the update list is
 * non-empty. Dispose stops, unhooks and releases the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class RealTimeEpgService : IRealTimeEpgService, IDisposable
    {
        private readonly IRealTimeEpgApiService realTimeEpgApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IPlayerManagerService playerManagerService;
        
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;

        private bool disposed;
        private System.Timers.Timer updaterTimer;

        public RealTimeEpgService(IRealTimeEpgApiService realTimeEpgApiService,
            IResponseHandler responseHandler,
            IPlayerManagerService playerManagerService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
        {
            this.realTimeEpgApiService = realTimeEpgApiService;
            this.responseHandler = responseHandler;
            this.playerManagerService = playerManagerService;
            this.configurationContainer = configurationContainer;
        }

        public void Start()
        {
            InitTimer();

            updaterTimer?.Start();
        }

        public void Stop()
        {
            updaterTimer?.Stop();
        }

        /// <summary>
        /// Builds the timer at most once; a zero sync interval or disabled feature leaves
        /// updaterTimer null, so Start and Stop do nothing. Example: RealTimeEpgTimeSync 30 gives
        /// an Interval of 30000 ms.
        /// </summary>
        private void InitTimer()
        {
            if (updaterTimer != null)
                return;
            if (configurationContainer.Configuration.RealTimeEpgTimeSync == 0 || !configurationContainer.Configuration.IsRealTimeEpgEnabled)
                return;

            // Enabled false keeps it silent until Start; AutoReset true makes it fire every
            // interval.
            updaterTimer = new System.Timers.Timer
            {
                Enabled = false,
                AutoReset = true,
                Interval = TimeSpan.FromSeconds(configurationContainer.Configuration.RealTimeEpgTimeSync).TotalMilliseconds
            };
            updaterTimer.Elapsed += CheckChanges;
        }

        /// <summary>
        /// System.Timers.Timer raises this on a thread-pool thread, and it does not wait for a
        /// previous tick's request to finish.
        /// </summary>
        private async void CheckChanges(object sender, System.Timers.ElapsedEventArgs e)
        {
            var response = await realTimeEpgApiService.GetUpdateData();
            await responseHandler.HandleAsync(response, async () =>
            {
                if (response.ApiResponse.UpdatedEntities != null && response.ApiResponse.UpdatedEntities.Any())
                {
                    var entityResults = response.ApiResponse.UpdatedEntities;
              
                    // Subscribers receive the list keyed by this service instance and the message
                    // name "UpdateEpg".
                    MessagingCenter.Send(this, "UpdateEpg", entityResults);
                    
                    await UpdatePlayerProgress(entityResults);
                }
            });
        }

        private async Task UpdatePlayerProgress(List<UpdatedEntityResult> result)
        {
        }

        private void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls no-ops.
            if (disposed)
                return;

            if (disposing)
            {
                if (updaterTimer != null)
                {
                    updaterTimer.Stop();
                    // Detaching the handler drops the timer's reference to this service.
                    updaterTimer.Elapsed -= CheckChanges;
                    updaterTimer.Dispose();
                }
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
