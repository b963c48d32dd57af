using VellaTix.Sdk.Portable.Extensions;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The rest of FavoritesSectionController: the list asks for its next page when scrolled to
    /// the end.
    /// </summary>
    public partial class FavoritesSectionController
    {
        public void RequestIncrementalLoading()
        {
            // The next page is asked for only when the first one has loaded and more pages remain.
            if (IsDataLoadingActive || PaginationModel == null || PaginationModel.CurrentPage == PaginationModel.TotalPages)
            {
                return;
            }

            LoadDataAsync().ExecuteTask();
        }
    }
}
