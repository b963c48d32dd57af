/*
 * Loads the stored page live data once, in the constructor, so the page can bind to it at once,
 * then refreshes it from the repository each time the page appears. The sync runs on a thread-pool
 * task between StartDataLoad and FinishDataLoad. The shared StateManager flag is set only after
 * that sync returns.
 */
namespace VellaTix.Sdk.XF.ViewModels;

using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;

public class NowOnTvViewModel : BaseController<NowOnTvModel>, IAppearingAsync
{
    private readonly ILiveDataRepository liveDataRepository;
    private readonly ILiveDataDb liveDataDb;
    private readonly INavigationService navigationService;
    private readonly ITabbedPageManager tabbedPageManager;

    public NowOnTvViewModel(
        ILiveDataRepository liveDataRepository,
        ILiveDataDb liveDataDb,
        INavigationService navigationService,
        ITabbedPageManager tabbedPageManager)
    {
        this.liveDataRepository = liveDataRepository;
        this.liveDataDb = liveDataDb;
        this.navigationService = navigationService;
        this.tabbedPageManager = tabbedPageManager;

        Model.PageLiveData = GetLiveData();
        SetCommands();
    }

    /// <summary>
    /// Looks up the record under a fixed key, and the factory creates an empty one when none exists
    /// yet; only its Item is kept.
    /// </summary>
    private NowOnTvPageLiveData GetLiveData() =>
        liveDataDb.GetOrCreate<NowOnTvPageLiveData>("NowOnTvPageLiveData", () => new NowOnTvPageLiveData()).Item;

    public Task OnAppearingAsync() => Task.Run(async () =>
    {
        await LoadData().ConfigureAwait(false);
        // Set only after the sync succeeds; if LoadData throws, the flag keeps its old value and
        // the returned task faults.
        StateManager.FirstPageLoaded = true;
    });

    private async Task LoadData()
    {
        StartDataLoad(true);
        // FinishDataLoad runs in a finally block, so the loading state is cleared even if the
        // sync throws.
        try
        {
            await this.liveDataRepository.SyncNowOnTvPageAsync();
        }
        finally
        {
            FinishDataLoad();
        }
    }
}
