/*
 * Shows one group of live-data tiles that SetParameter hands in before the page appears. Each
 * appearance syncs the tile assets through the repository on a background thread, then reads them
 * from the local database on the main thread into Model.Tiles. If no parameter was set, the title
 * and tiles stay unfilled.
 */
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Repositories.LiveData;

namespace VellaTix.Sdk.XF.Controllers
{
	public class SearchConcreteGroupController : BaseController<SearchConcreteGroupModel>, IAppearingAsync
	{
		private readonly ILiveDataDb liveDataDb;
		private readonly ILiveDataRepository liveDataRepository;

		private SearchCarouselLiveData naviagtionModel;

		public SearchConcreteGroupController(
			ILiveDataDb liveDataDb,
			ILiveDataRepository liveDataRepository
		)
		{
			this.liveDataDb = liveDataDb;
			this.liveDataRepository = liveDataRepository;
		}

		public void SetParameter(SearchCarouselLiveData navigationModel)
		{
			naviagtionModel = navigationModel;
		}

		public async Task OnAppearingAsync()
		{
			// The load state is started only before the first appearance; later appearances
			// refresh the data without it.
			if (!IsLoaded)
			{
				StartDataLoad(true);
			}

			await FillDataAsync();

			FinishDataLoad();

			IsLoaded = true;
		}

		private async Task FillDataAsync()
		{
			if (naviagtionModel == null)
			{
				return;
			}

			Model.Title = naviagtionModel.HeaderText;

			// The same args array feeds both the sync and the database query, so both work on the
			// same tile set.
			var args = naviagtionModel.TilesArgs.Select(x => new Abstractions.Contracts.Messages.BaseTileArgs(x)).ToArray();

			// BeginInvokeOnMainThread only queues its work, so this await can finish, and
			// FinishDataLoad can run, before Model.Tiles is replaced.
			await Task.Run(async () =>
			{
				await liveDataRepository.SyncAssetsAsync(args);

				//MainThread not just necessary because Model.Tiles.Coollection.
				//If turned off ICollectionChange will be called in different thread than UI and app crash
				MainThread.BeginInvokeOnMainThread(() =>
				{
					var res = liveDataDb.FindMany<AssetLiveData>(args);
					Model.Tiles = new ThreadSafeObservableCollection<AssetLiveData>(res.Item);
				});
			});
		}
	}
}
