/*
 * Drives a paged list-of-lists screen whose contents live in a local live-data store under a
 * codename. SetParameter picks the codename and binds the stored record to the model, which
 * OnAppearingAsync needs before it syncs the first page. After that sync it subscribes to favorite
 * and recording messages, each of which triggers another sync. RequestIncrementalLoading fetches
 * further pages in the background. The isBusy and isFullyLoaded flags it shares with the sync path
 * stop overlapping or needless loads.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
	/// <summary>
	/// The list of lists View model.
	/// </summary>
	public class ListOfListsViewModel : BaseController<ListOfListsModel>, IAppearingAsync, IDisappearingAsync, Abstractions.Infrastructure.IPaginationContent
	{
		private readonly ILiveDataRepository liveDataRepository;
		private readonly ILiveDataDb liveDataDb;
		/// <summary>
		/// Set before an incremental load starts and cleared in that load's finally block, so a
		/// second request made while one is running returns at once.
		/// </summary>
		private bool isBusy;
		/// <summary>
		/// Comes from the last incremental load result or from the stored pagination after a sync;
		/// while true, RequestIncrementalLoading does nothing.
		/// </summary>
		private bool isFullyLoaded;
		/// <summary>
		/// Used as the live-data record id until SetParameter replaces this default.
		/// </summary>
		private string listOfListCodename = "mainpage";

		/// <summary>
		///   Initializes a new instance of the <see cref="ListOfListsViewModel" /> class.
		/// </summary>
		public ListOfListsViewModel(ILiveDataRepository liveDataRepository, ILiveDataDb liveDataDb)
		{
			this.liveDataRepository = liveDataRepository;
			this.liveDataDb = liveDataDb;
		}

		private ListOfListsLiveData GetLiveData()
		{
			ThreadUtil.AssertMainThread();
			// Returns the record stored under the current codename, or creates one with that id
			// and IsLoading set, so the screen shows a loading state until the first sync.
			var (_, liveData) = this.liveDataDb.GetOrCreate(ListOfListCodename,
				() => new ListOfListsLiveData { Id = ListOfListCodename, IsLoading = true });
			return liveData;
		}

		/// <inheritdoc cref="Abstractions.Infrastructure.IPaginationContent.ListOfListCodename" />
		public string ListOfListCodename
		{
			get { return this.listOfListCodename; }
			private set { this.SetProperty(ref this.listOfListCodename, value); }
		}

		/// <inheritdoc cref="IAppearingAsync" />
		public async Task OnAppearingAsync()
		{
			try
			{
				// When no record is bound (SetParameter binds one), returning here still runs the
				// finally block but skips the message subscriptions below.
				if (this.Model.ListOfListsLiveData == null)
				{
					return;
				}
				this.StartDataLoad(false);
				this.liveDataDb.Write(() =>
				{
					this.Model.ListOfListsLiveData.IsLoading = true;
				});
				await this.UpdateListOfList().ConfigureAwait(false);
			}
			finally
			{
				this.FinishDataLoad();
			}

			MessagingCenter.Subscribe<ToggleFavoriteCommand>(this, "ToggleFavorite", async _ => await this.UpdateListOfList().ConfigureAwait(false));
			MessagingCenter.Subscribe<RemoveRecordingCommand>(this, "RecordingUpdate", async _ => await this.UpdateListOfList().ConfigureAwait(false));
		}

		/// <inheritdoc cref="IDisappearingAsync" />
		public async Task OnDisappearingAsync()
		{
			await Task.Run(() =>
			{
				MessagingCenter.Unsubscribe<ToggleFavoriteCommand>(this, "ToggleFavorite");
				MessagingCenter.Unsubscribe<RemoveRecordingCommand>(this, "RecordingUpdate");
			}).ConfigureAwait(false);
		}

		/// <inheritdoc cref="IPageParameters.SetParameter(string)" />
		public void SetParameter(string mainPageCodename)
		{
			// The codename is set first because GetLiveData reads it.
			this.ListOfListCodename = mainPageCodename;
			this.Model.ListOfListsLiveData = this.GetLiveData();
		}

		/// <inheritdoc cref="Abstractions.Infrastructure.IPaginationContent.RequestIncrementalLoading" />
		public void RequestIncrementalLoading()
		{
			if (this.isBusy || this.IsDataLoadingActive || this.isFullyLoaded)
			{
				return;
			}

			this.isBusy = true;
			Task.Run(async () =>
			{
				Abstractions.Infrastructure.Logger.Start(out var loggerId);
				try
				{
					// The returned bool becomes isFullyLoaded, so later requests stop once it is
					// true.
					var loadingResult = await this.liveDataRepository.IncrementalLoadListOfListsAsync(this.ListOfListCodename).ConfigureAwait(false);
					this.isFullyLoaded = loadingResult;
				}
				finally
				{
					this.isBusy = false;
					Abstractions.Infrastructure.Logger.Stop(loggerId);
				}
			}).ExecuteTask();
		}

		private Task UpdateListOfList()
		{
			return Task.Run(async () =>
			{
				Abstractions.Infrastructure.Logger.WriteLine("UpdateListOfList");
				await this.liveDataRepository.SyncListOfListAsync(this.ListOfListCodename, this.OnBackCancellationToken);
				StateManager.FirstPageLoaded = true;
				this.VerifyPaginationOnPage();
			}, this.OnBackCancellationToken);
		}
		
		private void VerifyPaginationOnPage()
		{
			using var realmPair = this.liveDataDb.Find<ListOfListsLiveData>(this.ListOfListCodename);

			if (realmPair?.Item == null)
			{
				return;
			}

			this.isFullyLoaded = realmPair.Item.PaginationModel?.CurrentPage == realmPair.Item.PaginationModel?.TotalPages;
		}
	}
}
