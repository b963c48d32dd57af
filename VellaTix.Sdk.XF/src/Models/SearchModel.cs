using System.Collections.ObjectModel;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The search page: the query, the stored results (page live data), the last queries and
    /// the flags that choose what the page shows (results, no results for a guest or a user,
    /// fuzzy-search and parental-control notes).
    /// </summary>
    public class SearchModel : BaseModel
    {
        public string Query { get; set; }

        public SearchPageLiveData PageLiveData { get; set; }

        public int LiveSearchWaitMilliseconds { get; set; }

        public int QueryHistoryLimit { get; set; }

        public ObservableCollection<UserHistoryResponse> LastSearchQueryList { get; set; } = new ObservableCollection<UserHistoryResponse>();

        public bool IsLastSearchQueryVisible { get; set; }

        public bool HasAnyAssets { get; set; }

        public bool HasAnyChannels { get; set; }

        public bool HasAnyTags { get; set; }

        public bool IsResultsVisible { get; set; }

        public bool IsNoResultsLoggedVisible { get; set; }

        public bool IsNoResultsNotLoggedVisible { get; set; }

        public bool IsFuzzySearchInfoVisible { get; set; }

        public bool IsParentalInfoVisible { get; set; }

        /// <summary>
        /// Before a new search: nothing found yet, so no result section and no note is shown.
        /// </summary>
        public void ResetResultsData()
        {
            HasAnyAssets = false;
            HasAnyChannels = false;
            HasAnyTags = false;
            IsResultsVisible = false;
            IsNoResultsLoggedVisible = false;
            IsNoResultsNotLoggedVisible = false;
            IsFuzzySearchInfoVisible = false;
        }
    }
}
