/*
 * Backs a recordings screen that switches between recorded and scheduled items and shows a quota
 * tile. LoadDataAsync syncs the recordings list, keeps the ones matching currentRecordingStatus
 * and syncs their asset live data, while the quota figures refresh in parallel. The results meet
 * on the main thread, where the quota tile is placed first in the item list. The empty-state texts
 * depend on the products' Pvr_NpvrEnabled attribute and the profile's NpvrEnabled flag, checked on
 * appearing and again on each filter change. OnAppearingAsync subscribes to recording updates
 * after the first load, and OnDisappearingAsync removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
	/// <summary>
	/// Network Recordings view model
	/// </summary>
	public class NetworkRecordingsViewModel : BaseController<RecordingsModel>, IAppearingAsync, IDisappearingAsync
	{
		private readonly AppSettings appSettings;
		private readonly ILiveDataRepository liveDataRepository;
		private readonly ITilesDtoRepository tilesDtoRepository;
		private readonly ILiveDataDb liveDataDb;
		private readonly ITilesDtoDb tilesDtoDb;
		private readonly IResponseHandler responseHandler;
		private readonly IStringsService stringsService;
		private readonly IQuotaApiService quotaApiService;
		private readonly IUserManager userManager;
		/// <summary>
		/// Product attribute key; its value, cast to bool, sets isNpvrInPackage.
		/// </summary>
		private const string npvrEnabled = "Pvr_NpvrEnabled";
		/// <summary>
		/// Written by CheckNpvrAgreements and read by ChangeFilterActionAsync to choose the
		/// empty-state texts.
		/// </summary>
		private bool isNpvrInPackage = false;

		private IDisposable regionUpdateSubscription;

		/// <summary>
		/// Selects which recordings LoadDataAsync keeps; only the filter change and SetParameter
		/// change it.
		/// </summary>
		private RecordingStatus currentRecordingStatus = RecordingStatus.Scheduled;
		private RecordingsStrings recordingsStrings;

		private bool disposed = false;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkRecordingsViewModel"/> class.
		/// </summary>
		/// <param name="appSettings">The app settings.</param>
		/// <param name="liveDataRepository">The live data repository.</param>
		/// <param name="tilesDtoRepository">The tiles DTO repository.</param>
		/// <param name="liveDataDb">The live data database.</param>
		/// <param name="tilesDtoDb">The tiles DTO database.</param>
		/// <param name="responseHandler">The response handler.</param>
		/// <param name="stringsService">The strings service</param>
		/// <param name="quotaApiService">The quota API service</param>
		/// <param name="userManager">The user manager</param>
		public NetworkRecordingsViewModel(
			AppSettings appSettings,
			ILiveDataRepository liveDataRepository,
			ITilesDtoRepository tilesDtoRepository,
			ILiveDataDb liveDataDb,
			ITilesDtoDb tilesDtoDb,
			IResponseHandler responseHandler,
			IStringsService stringsService,
			IQuotaApiService quotaApiService,
			IUserManager userManager)
		{
			this.appSettings = appSettings;
			this.liveDataRepository = liveDataRepository;
			this.tilesDtoRepository = tilesDtoRepository;
			this.liveDataDb = liveDataDb;
			this.tilesDtoDb = tilesDtoDb;
			this.responseHandler = responseHandler;
			this.stringsService = stringsService;
			this.quotaApiService = quotaApiService;
			this.userManager = userManager;

			// InitializeStrings must run before the next lines, which read recordingsStrings.
			this.SetCommands();
			this.InitializeStrings();
			
			this.Model.NoRecordingsHeaderText = this.recordingsStrings.NoRecordingsHeader;
			this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoRecordingsSubheader;
		}

		/// <inheritdoc cref="IAppearingAsync" />
		public async Task OnAppearingAsync()
		{
			// Runs before the load so the empty-state texts and isNpvrInPackage are set by the
			// time LoadDataAsync finishes.
			this.CheckNpvrAgreements();
			await Task.Run(this.LoadDataAsync).ConfigureAwait(false);
			// Subscribed only after the first load completes; each recording update message
			// reloads the list for the current filter.
			MessagingCenter.Subscribe<RemoveRecordingCommand>(this, "RecordingUpdate", async _ => await this.LoadDataAsync().ConfigureAwait(false));
		}

		/// <inheritdoc cref="IDisappearingAsync" />
		public async Task OnDisappearingAsync()
		{
			await Task.Run(() =>
			{ 
				MessagingCenter.Unsubscribe<RemoveRecordingCommand>(this, "RecordingUpdate");
			}).ConfigureAwait(false);
		}

		/// <summary>
		/// The change filter to "Recorded" command.
		/// </summary>
		public ICommand ChangeFilterToRecordedCommand { get; protected set; }

		/// <summary>
		/// The change filter to "Scheduled" command.
		/// </summary>
		public ICommand ChangeFilterToScheduledCommand { get; protected set; }

		/// <summary>
		/// Customizable action when filter was changed
		/// </summary>
		public Action FilterChangedAction { get; set; }

		/// <summary>
		/// Customizable action in order to scroll page back to the top
		/// </summary>
		public Action ScrollToTopAction { get; set; }

		/// <summary>
		/// Sets the commands.
		/// </summary>
		protected override void SetCommands()
		{
			this.ChangeFilterToRecordedCommand = new Command(async () =>
			{
				if (!this.Model.IsFilterRecordedActive)
				{
					await this.ChangeFilterActionAsync();
				}
			});

			this.ChangeFilterToScheduledCommand = new Command(async () =>
			{
				// Tapping Scheduled while it is already active scrolls back to the top instead of
				// reloading.
				if (this.Model.IsFilterScheduledActive)
				{
					this.ScrollToTopAction?.Invoke();
					return;
				}

				await this.ChangeFilterActionAsync();
			});
		}
		
		private async Task ChangeFilterActionAsync()
		{
			// && binds tighter than ||, so this returns if both filters are on or a load is
			// already showing. The loading indicator therefore also keeps a second tap from
			// starting an overlapping change.
			if (this.Model.IsFilterRecordedActive && this.Model.IsFilterScheduledActive || this.IsLoadingIndicatorVisible)
			{
				return;
			}
			this.IsLoadingIndicatorVisible = true;
			var noRecordingsHeader = string.Empty;
			
			// Flips between the two filters in either direction and keeps the model flags and
			// currentRecordingStatus in step.
			if (!this.Model.IsFilterRecordedActive)
			{
				this.Model.IsFilterRecordedActive = true;
				this.Model.IsFilterScheduledActive = false;
				this.currentRecordingStatus = RecordingStatus.Recorded;
				noRecordingsHeader = this.recordingsStrings.NoRecordingsHeader;
			}
			else
			{
				this.Model.IsFilterRecordedActive = false;
				this.Model.IsFilterScheduledActive = true;
				this.currentRecordingStatus = RecordingStatus.Scheduled;
				noRecordingsHeader = this.recordingsStrings.NoScheduledRecordingsHeader;
			}
			
			// Same choice as in CheckNpvrAgreements. A package without the profile's NpvrEnabled
			// shows the agreement texts, and no package shows the package texts. Otherwise the
			// header for the new filter is used.
			if (this.isNpvrInPackage && !this.userManager.UserProfile.NpvrEnabled)
			{
				this.Model.NoRecordingsHeaderText = this.recordingsStrings.NoAgreementsHeader;
				this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoAgreementsSubheader;
			}
			else if (!this.isNpvrInPackage)
			{
				this.Model.NoRecordingsHeaderText = this.recordingsStrings.NoNpvrPackageHeader;
				this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoNpvrPackageSubheader;
			}
			else
			{
				this.Model.NoRecordingsHeaderText = noRecordingsHeader;
				this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoRecordingsSubheader;
			}
				
			// FilterChangedAction runs only after the reload, and the indicator is cleared last,
			// so taps are ignored until the whole change ends.
			await this.LoadDataAsync();
			this.FilterChangedAction?.Invoke();
			this.IsLoadingIndicatorVisible = false;
		}

		/// <inheritdoc cref="IPageParameters.SetParameter(object)" />
		public void SetParameter(RecordingStatus recordingStatus)
		{
			// Any status other than Scheduled is treated as Recorded, so exactly one filter flag
			// ends up true. For example, passing Recorded sets IsFilterRecordedActive and clears
			// IsFilterScheduledActive.
			if (recordingStatus != RecordingStatus.Scheduled)
			{
				recordingStatus = RecordingStatus.Recorded;
			}

			this.Model.IsFilterRecordedActive = recordingStatus != RecordingStatus.Scheduled;
			this.Model.IsFilterScheduledActive = recordingStatus == RecordingStatus.Scheduled;
			this.currentRecordingStatus = recordingStatus;
		}

		/// <inheritdoc cref="Abstractions.Infrastructure.ILoadingContent.LoadDataAsync" />
		public async Task LoadDataAsync()
		{
			this.StartDataLoad(true);
			// Filled inside the background task and read after both tasks finish; it stays null
			// when the synced recordings item is missing.
			Abstractions.Contracts.Messages.BaseTileArgs[] tileArgs = null;
			
			var loadLiveTask = Task.Run(async () =>
			{
				await this.tilesDtoRepository.SyncRecordingsAsync().ConfigureAwait(false);
				
				using var pair = this.tilesDtoDb.Find<GetRecordingsDto>(nameof(GetRecordingsDto));

				var recordings = pair.Item?.RecordingsDictionary.Values;

				if (recordings == null)
				{
					return;
				}
				
				// Only recordings whose status matches the current filter become tile arguments;
				// their asset live data is synced next so FindMany below can load it.
				tileArgs = recordings
					.Where(x => x.Status == this.currentRecordingStatus)
					.Select(x => new Abstractions.Contracts.Messages.BaseTileArgs(x))
					.ToArray();

				await this.liveDataRepository.SyncAssetsAsync(tileArgs).ConfigureAwait(false);
			});

			// The recordings sync and the quota request run concurrently; the method continues
			// only when both are done.
			await Task.WhenAll(loadLiveTask, UpdateQuotaAsync());

			// Without a recordings item there is nothing to show, so the load ends here without
			// touching ItemsSource.
			if (tileArgs == null)
			{
				this.FinishDataLoad();
				this.IsLoaded = true;
				return;
			}

			// This update is queued on the main thread, not awaited, so FinishDataLoad and
			// IsLoaded below may be set before ItemsSource changes.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				// One extra slot is reserved because the quota tile goes first.
				var liveDatas = new List<Abstractions.LiveData.IBaseTileLiveData>(tileArgs.Length + 1)
				{
					this.Model.RecordingQuotaTileModel
				};
				var foundDatas = this.liveDataDb.FindMany<AssetLiveData>(tileArgs).Item;
				if (foundDatas != null)
				{
					liveDatas.AddRange(foundDatas);
				}

				// A count of one means only the quota tile is present and no recording matched.
				// The empty state then shows, and the previous ItemsSource is left as it was.
				this.Model.ShowNoRecordedInfo = liveDatas.Count <= 1;

				if (!this.Model.ShowNoRecordedInfo)
				{
					this.Model.ItemsSource = new ObservableCollection<Abstractions.LiveData.IBaseTileLiveData>(liveDatas);
				}
			});
			
			this.FinishDataLoad();
			this.IsLoaded = true;
		}
		
		/// <summary>
		/// The update quota async.
		/// </summary>
		/// <returns>
		/// The <see cref="Task"/>.
		/// </returns>
		public async Task UpdateQuotaAsync()
		{
			var response = await this.quotaApiService.GetQuotaAsync(new GetQuotaArgs());

			await this.responseHandler.HandleAsync(response, () =>
			{
				// All three quantities go through TimeSpan.FromSeconds, so they are seconds; a
				// missing threshold counts as 0 and the remainder is clamped at 0.
				var maxHours = response.ApiResponse.CurrentThresholdOption?.Value ?? 0;
				var summaryUsedTime = response.ApiResponse.RecordedValue + response.ApiResponse.ScheduledValue;
				var remainingTime = Math.Max(0, maxHours - summaryUsedTime);
				
				// Hours are the truncated total and minutes the 0 to 59 part, so 5430 seconds
				// gives 1 hour 30 minutes. With a threshold of 36000, 5400 recorded and 1800
				// scheduled, this gives 8 hours left, 2 hours used and a percent value of 0.2.
				this.Model.RecordingQuotaTileModel.TotalLeftHours =
					(int)TimeSpan.FromSeconds(remainingTime).TotalHours;
				this.Model.RecordingQuotaTileModel.TotalLeftMinutes =
					TimeSpan.FromSeconds(remainingTime).Minutes;
				
				this.Model.RecordingQuotaTileModel.TotalRecordedHours =
					(int)TimeSpan.FromSeconds(summaryUsedTime).TotalHours;
				this.Model.RecordingQuotaTileModel.TotalRecordedMinutes =
					TimeSpan.FromSeconds(summaryUsedTime).Minutes;

				// Set after the left hours and minutes because GetQuotaString reads them.
				this.Model.RecordingQuotaTileModel.LeftSpaceMessage = this.GetQuotaString();
				var percentValue = (float)summaryUsedTime / maxHours;
				
				this.Model.RecordingQuotaTileModel.PercentValue = percentValue;
			});
		}
		
		private string GetQuotaString()
		{
			var leftSpaceMessage = string.Empty;

			// The zero message is chosen only when both parts are 0; for example 30 seconds left
			// shows as 0 hours 0 minutes and counts as nothing left.
			if (Model.RecordingQuotaTileModel.TotalLeftHours == 0 &&
			    Model.RecordingQuotaTileModel.TotalLeftMinutes == 0)
			{
				leftSpaceMessage = this.stringsService.Format("sdk.remainingRecordingIsZero");
			}
			else
			{
				leftSpaceMessage = this.stringsService.Format("sdk.remainingRecordingTime");
			}

			return leftSpaceMessage;
		}
		
		private void CheckNpvrAgreements()
		{
			// Products are scanned in order, and the first one whose attribute is true sets the
			// flag and ends the scan. Products without the attribute leave the flag as it was.
			if (this.userManager.UserProfile?.Products?.Any() ?? false)
			{
				foreach (var product in this.userManager.UserProfile.Products)
				{
					if (product?.ProductAttributes != null)
					{
						if (product.ProductAttributes.TryGetValue(npvrEnabled, out var value))
						{
                            this.isNpvrInPackage = (bool)value;
						}
						
						if (this.isNpvrInPackage)
						{
							break;
						}
					}
				}
			}
			
			// Agreement texts need isNpvrInPackage true while the profile's NpvrEnabled is false;
			// with isNpvrInPackage false the package texts are shown instead.
			if (this.isNpvrInPackage && !this.userManager.UserProfile.NpvrEnabled)
			{
				this.Model.NoRecordingsHeaderText = this.recordingsStrings.NoAgreementsHeader;
				this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoAgreementsSubheader;
			}
			else if (!this.isNpvrInPackage)
			{
				this.Model.NoRecordingsHeaderText = this.recordingsStrings.NoNpvrPackageHeader;
				this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoNpvrPackageSubheader;
			}
			else
			{
				// If neither filter is active, the current texts are kept.
				if (Model?.IsFilterRecordedActive ?? false)
				{
					this.Model.NoRecordingsHeaderText = this.recordingsStrings.NoRecordingsHeader;
					this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoRecordingsSubheader;
				}
				else if (Model?.IsFilterScheduledActive ?? false)
				{
					this.Model.NoRecordingsHeaderText = this.recordingsStrings.NoScheduledRecordingsHeader;
					this.Model.NoRecordingsSubheaderText = this.recordingsStrings.NoRecordingsSubheader;
				}
			}
		}
		
		private void InitializeStrings()
		{
			// All texts are resolved once here; only the recordings subheader gets the app name as
			// a format argument.
			this.recordingsStrings = new RecordingsStrings
			{
				NoAgreementsHeader = this.stringsService.Format("sdk.noRecordingsHeader"),
				NoAgreementsSubheader = this.stringsService.Format("sdk.noRecordingsSubheader"),
				NoNpvrPackageHeader = this.stringsService.Format("sdk.noNpvrInPackageHeader"),
				NoNpvrPackageSubheader = this.stringsService.Format("sdk.noNpvrInPackageSubheader"),
				NoRecordingsHeader = this.stringsService.Format("sdk.noRecords"),
				NoRecordingsSubheader = this.stringsService.Format("sdk.noRecordsSubheader", new { this.appSettings.AppName }),
				NoScheduledRecordingsHeader = this.stringsService.Format("sdk.noPlannedRecordingsHeader")
			};
		}
		
		/// <inheritdoc cref="BaseController{T}.Dispose(bool)" />
		protected override void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
            
			this.disposed = true;

			// The subscription is released only when disposing is true, and the base class is
			// disposed last.
			if (disposing)
			{
				this.regionUpdateSubscription?.Dispose();
				this.regionUpdateSubscription = null;
			}
            
			base.Dispose(disposing);
		}

		/// <summary>
		/// Recordings strings.
		/// </summary>
		protected class RecordingsStrings
		{
			/// <summary>
			/// Gets or sets the NoAgreementsHeader string. 
			/// </summary>
			public string NoAgreementsHeader { get; set; }
			
			/// <summary>
			/// Gets or sets the NoAgreementsSubheader string. 
			/// </summary>
			public string NoAgreementsSubheader { get; set; }
			
			/// <summary>
			/// Gets or sets the NoNpvrPackageHeader string. 
			/// </summary>
			public string NoNpvrPackageHeader { get; set; }
			
			/// <summary>
			/// Gets or sets the NoNpvrPackageSubheader string. 
			/// </summary>
			public string NoNpvrPackageSubheader { get; set; }
			
			/// <summary>
			/// Gets or sets the NoRecordingsHeader string. 
			/// </summary>
			public string NoRecordingsHeader { get; set; }
			
			/// <summary>
			/// Gets or sets the NoRecordingsSubheader string. 
			/// </summary>
			public string NoRecordingsSubheader { get; set; }
			
			/// <summary>
			/// Gets or sets the NoScheduledRecordingsHeader string. 
			/// </summary>
			public string NoScheduledRecordingsHeader { get; set; }
		}
	}
}
