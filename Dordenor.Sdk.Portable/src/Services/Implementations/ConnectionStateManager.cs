using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

using Xamarin.Essentials;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	/// <summary>
	/// Connection state manager service.
	/// </summary>
	public class ConnectionStateManager : IConnectionStateManager, VellaTix.Sdk.Abstractions.Services.IConnectionStateManager, IDisposable
	{
		/// <summary>
		/// The connectivity changed subscription.
		/// </summary>
		protected readonly IDisposable connectivityChangedSubscription;

		/// <summary>
		/// The alert timer elapsed subscription.
		/// </summary>
		protected IDisposable alertTimerElapsedSubscription;

		/// <summary>
		/// The alert service.
		/// </summary>
		protected readonly IAlertService alertService;

		/// <summary>
		/// The connectivity service.
		/// </summary>
		protected readonly IConnectivityService connectivityService;

		/// <summary>
		/// The strings service.
		/// </summary>
		protected readonly IStringsService stringsService;

		/// <summary>
		/// The application settings.
		/// </summary>
		protected readonly AppSettings appSettings;

		/// <summary>
		/// The is alert visible flag.
		/// </summary>
		protected bool isAlertVisible = false;
		/// <summary>
		/// The is disposed flag.
		/// </summary>
		private bool isDisposed = false;

		/// <summary>
		/// The is initialized flag.
		/// </summary>
		private bool isInitialized = false;

		/// <summary>
		/// Gets or sets the show alert interval in seconds.
		/// </summary>
		/// <value>The show alert interval in seconds.</value>
		public double ShowAlertIntervalSeconds { get; set; } = 7;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Dordenor.Sdk.Portable.Services.Implementations.ConnectionStateManager"/> class.
		/// </summary>
		/// <param name="alertService">Alert service.</param>
		/// <param name="connectivityService">Connectivity service.</param>
		/// <param name="stringsService">Strings service.</param>
		/// <param name="appSettings">Application settings.</param>
		public ConnectionStateManager(IAlertService alertService, IConnectivityService connectivityService, IStringsService stringsService, AppSettings appSettings)
		{
			this.alertService = alertService;
			this.connectivityService = connectivityService;
			this.stringsService = stringsService;
			this.appSettings = appSettings;

			// Connectivity events may arrive before InitializeAsync has run. In that case only
			// IsConnectedToInternet is updated, because the alert check returns early until the
			// service is initialized.
			this.connectivityChangedSubscription = WhenConnectivityChanged.Subscribe(async _ =>
			{
				await CheckInternetConnectionAsync();
			});
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="T:Dordenor.Sdk.Portable.Services.Implementations.ConnectionStateManager"/> is connected to internet.
		/// </summary>
		/// <value><c>true</c> if is connected to internet; otherwise, <c>false</c>.</value>
		public bool IsConnectedToInternet { get; private set; }

		/// <summary>
		/// Alert timer observable ticking every alert interval.
		/// </summary>
		/// <value>When alert timer elapsed.</value>
		public IObservable<long> WhenAlertTimerElapsed => Observable.Interval(TimeSpan.FromSeconds(ShowAlertIntervalSeconds));
		/// <summary>
		/// ConnectivityChanged observable inside for an easier subscription.
		/// </summary>
		/// <value>When connectivity changed.</value>
		public IObservable<NetworkAccess> WhenConnectivityChanged => Observable.FromEventPattern<EventHandler<ConnectivityChangedEventArgs>, ConnectivityChangedEventArgs>(h => Connectivity.ConnectivityChanged += h, h => Connectivity.ConnectivityChanged -= h)
					.Select(x => x.EventArgs.NetworkAccess);

		/// <summary>
		/// Gets the desired network access.
		/// </summary>
		/// <value>The desired network access.</value>
		public NetworkAccess DesiredNetworkAccess => connectivityService.DesiredNetworkAccess;

		/// <summary>
		/// Initializes the service.
		/// </summary>
		/// <returns>The async task.</returns>
		public async Task InitializeAsync()
		{
			if (isInitialized)
			{
				return;
			}

			await CheckInternetConnectionAsync();
			// The flag is set after the first check, so a missing connection at startup does not
			// show an alert here. The timer set up on the next line shows it on its first tick,
			// ShowAlertIntervalSeconds later.
			isInitialized = true;
			// Each subscription creates a new interval using the current ShowAlertIntervalSeconds,
			// so a change made after initialization has no effect.
			alertTimerElapsedSubscription = WhenAlertTimerElapsed.Subscribe(async _ => await CheckNetworkAlertVisibilityAsync());
		}

		/// <summary>
		/// Checks the internet connection asynchronous.
		/// </summary>
		/// <returns>The internet connection asynchronous.</returns>
		public async Task CheckInternetConnectionAsync()
		{
			IsConnectedToInternet = connectivityService.IsNetworkConnected;
			if (!IsConnectedToInternet)
			{
				await CheckNetworkAlertVisibilityAsync();
			}
		}

		/// <summary>
		/// Checks the network alert visibility.
		/// </summary>
		/// <returns>The network alert visibility.</returns>
		public async Task CheckNetworkAlertVisibilityAsync()
		{
			// isAlertVisible keeps the timer and connectivity events from stacking alerts while
			// one is still open.
			if (IsConnectedToInternet || isAlertVisible || !isInitialized) return;

			if (!isAlertVisible)
			{
				isAlertVisible = true;
				await alertService.DisplayAlertAsync(string.Empty, stringsService.Format("sdk.noInternetConnection"), stringsService.Format("sdk.tryAgain"));
				// The flag is cleared only after the alert is dismissed, so the next timer tick
				// shows it again if the device is still offline.
				isAlertVisible = false;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <param name="disposing">Indicates whether managed resources should be released.</param>
		void Dispose(bool disposing)
		{
			if (isDisposed)
			{
				return;
			}

			if (disposing)
			{
				alertTimerElapsedSubscription?.Dispose();
				connectivityChangedSubscription.Dispose();
			}

			isDisposed = true;
		}
	}
}
