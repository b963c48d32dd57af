/*
 * Base Forms application that reports unhandled and unobserved exceptions and starts up in a fixed
 * order: it builds a bootstrap, configures the image loader, starts the app and then raises
 * AppLoaded. Deep links are registered on arrival. Until the app has loaded, navigation is
 * deferred by subscribing to AppLoaded. A static semaphore keeps the deep-link check of
 * IsAppLoaded from interleaving with RaiseAppLoadedAsync setting it. Sleep and resume go to
 * StateManager, and a download cache subclass turns header timeouts into cancellations.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Config;
using FFImageLoading.Exceptions;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.AppStart;
using VellaTix.Sdk.XF.Services.Implementations;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF
{
	public partial class CalleLinXfApp : Application, IDeepLinkHandler
	{
		#region Constructors

		public CalleLinXfApp()
		{
			AppDomain.CurrentDomain.UnhandledException += HandleUnhandledException;
			TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

			Sharpnado.CollectionView.Initializer.Initialize(true, false);
		}

		#endregion

		#region Events

		public event EventHandler? AppLoaded;

		#endregion

		#region Properties

		public bool IsAppLoaded
		{
			// Exchanging 1 for 1 writes only when the value is already 1, so this is an atomic
			// read that never changes the flag.
			get { return Interlocked.CompareExchange(ref isAppLoadedBackingValue, 1, 1) == 1; }
			private set
			{
				if (isAppLoaded == value)
				{
					return;
				}

				if (value)
				{
					// Moves the flag from 0 to 1 only if it is still 0; the flag is static, so
					// every instance shares it.
					_ = Interlocked.CompareExchange(ref isAppLoadedBackingValue, 1, 0);
				}
				else
				{
					_ = Interlocked.CompareExchange(ref isAppLoadedBackingValue, 0, 1);
				}

				OnPropertyChanged(nameof(IsAppLoaded));
			}
		}

		/// <summary>
		/// 0 means not loaded and 1 means loaded; it is an int so that Interlocked can operate on
		/// it.
		/// </summary>
		private static int isAppLoadedBackingValue;
		private bool isAppLoaded;

		#endregion

		#region Public Methods

		public virtual void LoadResources()
		{
		}

		#endregion

		#region Overridden Methods

		protected override async void OnAppLinkRequestReceived(Uri uri)
		{
			DeepLinkManager.Instance.RegisterLink(uri);

			// Checking the flag and subscribing under the semaphore means the flag cannot be set
			// in between, which would leave a subscription that is never raised.
			await semaphore.WaitAsync().ConfigureAwait(false);

			if (IsAppLoaded == false)
			{
				AppLoaded += HandleDeepLinkNavigation;
				_ = semaphore.Release();
			}
			else
			{
				_ = semaphore.Release();
				// Navigates after the release, so navigation never holds the lock.
				HandleDeepLinkNavigation(this, EventArgs.Empty);
			}
		}

		protected override async void OnStart()
		{
			base.OnStart();
			await OnStartActionAsync();
		}

		protected virtual async Task OnStartActionAsync()
		{
			// Any exception from these steps propagates into the async void OnStart.
			IBootstrapXF bootstrap = await LoadBootstrapAsync().ConfigureAwait(false);

			// The image loader is configured before StartAppAsync runs, and AppLoaded is raised
			// only after it completes.
			await InitializeImageLibraryAsync().ConfigureAwait(false);

			await bootstrap.StartAppAsync().ConfigureAwait(false);

			await RaiseAppLoadedAsync().ConfigureAwait(false);
		}

		/// <summary>
		/// Builds and configures the app's bootstrap (settings and modules). An app that starts
		/// through this OnStart overrides it; an app with its own OnStart never calls it.
		/// </summary>
		protected virtual Task<IBootstrapXF> LoadBootstrapAsync()
		{
			throw new NotImplementedException($"{GetType().Name} must override {nameof(LoadBootstrapAsync)} to start through {nameof(CalleLinXfApp)}.{nameof(OnStart)}");
		}

		protected virtual async Task InitializeImageLibraryAsync()
		{
			HttpClient httpClient = new HttpClient(new HttpClientHandler
			{
				ClientCertificateOptions = ClientCertificateOption.Manual
			});

			Configuration configuration = new Configuration
			{
				InvalidateLayout = false,
				SchedulerMaxParallelTasks = 64,
				DecodingMaxParallelTasks = 32,
				TransformPlaceholders = false,
				FadeAnimationForCachedImages = false,
				MaxMemoryCacheSize = 150 * 1000 * 1000, //150Mb
				BitmapOptimizations = true,
				FadeAnimationEnabled = true,
				DelayInMs = 0,
				FadeAnimationDuration = 200,
				AnimateGifs = false,
				ExecuteCallbacksOnUIThread = false,
				HttpClient = httpClient,
				HttpHeadersTimeout = 60
			};
			// The cache takes the finished configuration, so it is created after the initializer
			// and assigned back afterwards.
			configuration.DownloadCache = new CustomDownloadCache(configuration);

			ImageService.Instance.Initialize(configuration);
		}

		protected virtual async Task RaiseAppLoadedAsync()
		{
			await semaphore.WaitAsync().ConfigureAwait(false);

			// A repeated call returns here, and the flag is static, so AppLoaded is raised at most
			// once.
			if (IsAppLoaded)
			{
				_ = semaphore.Release();
				return;
			}

			IsAppLoaded = true;
			_ = semaphore.Release();

			// Raised outside the semaphore, so handlers are not serialized behind it.
			AppLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected virtual async void HandleDeepLinkNavigation(object sender, EventArgs e)
		{
			// Unsubscribing first makes each deferred subscription run only once.
			AppLoaded -= HandleDeepLinkNavigation;
			// Reads the link saved by RegisterLink; if there is no link, or it is of another type,
			// nothing happens.
			if (DeepLinkManager.Instance.GetDeepLink() is Dordenor.Sdk.Abstractions.Data.DeepLinkData deepLink)
			{
				// The scope is disposed when navigation ends; if no navigation service is
				// registered, the link is ignored.
				await using ILifetimeScope innerScope = ((ILifetimeScope)AppContainer.Container).BeginLifetimeScope();
				if (innerScope.ResolveOptional<IDeepLinkNavigationService>() is IDeepLinkNavigationService deepLinkNavigationService)
				{
					_ = await deepLinkNavigationService.NavigateToAsync(deepLink).ConfigureAwait(false);
				}
			}
		}

		void IDeepLinkHandler.OnDeepLinkReceived(Uri uri)
		{
			// Forwards only on iOS; on other platforms this entry point does nothing.
			if (DeviceInfo.Platform == DevicePlatform.iOS)
			{
				OnAppLinkRequestReceived(uri);
			}
		}

		protected override void OnSleep()
		{
			// The one app state (StateManager): IsSleeping makes the bootstrap defer setting
			// the main page until resume; AppPaused reaches the player.
			StateManager.OnSleep();
			base.OnSleep();
		}

		protected override async void OnResume()
		{
			this.LoadResources();
			base.OnResume();
			// Runs the main-page action the bootstrap deferred while the app slept, and raises
			// AppResumed.
			try
			{
				await StateManager.OnResumeAsync();
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
			}
		}

		protected void LoadResourcesInternal(params ResourceDictionary[] resourceDictionaries)
		{
			if (resourceDictionaries.Length == 0)
			{
				return;
			}

			foreach (ResourceDictionary resourceDictionary in resourceDictionaries)
			{
				foreach (System.Collections.Generic.KeyValuePair<string, object> pair in resourceDictionary)
				{
					// Later dictionaries overwrite earlier ones. If both define "Accent", the
					// value from the second wins.
					Resources[pair.Key] = pair.Value;
				}
			}
		}

		#endregion

		#region Protected Methods

		protected virtual void HandleUnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
			if (args.ExceptionObject is Exception e)
			{
				e.SendToSentry();
			}
		}

		protected virtual void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
		{
			if (e.Exception is null)
			{
				return;
			}

			Logger.WriteException(e.Exception);
			foreach (Exception innerException in e.Exception.InnerExceptions)
			{
				// Null inner exceptions are skipped; the others are sent as fatal.
				innerException?.SendToSentry(ErrorLevel.Fatal);
			}
		}

		#endregion

		/// <summary>
		/// A single permit makes this an async lock shared by all instances.
		/// </summary>
		protected static SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
	}

	public class CustomDownloadCache : DownloadCache
	{
		public CustomDownloadCache(Configuration configuration) : base(configuration)
		{
		}

		protected override async Task<byte[]> DownloadAsync(string url, CancellationToken token, HttpClient client, FFImageLoading.Work.TaskParameter parameters, DownloadInformation downloadInformation)
		{
			try
			{
				return await base.DownloadAsync(url, token, client, parameters, downloadInformation);
			}
			catch (Exception ex) when (ex is DownloadHeadersTimeoutException dex)
			{
				// Header timeouts become cancellations, with the original as the inner exception;
				// other exceptions propagate unchanged.
				throw new OperationCanceledException("Download headers timeout", dex);
			}
		}
	}
}
