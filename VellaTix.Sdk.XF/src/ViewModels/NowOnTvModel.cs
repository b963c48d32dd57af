/*
 * Holds the Now on TV page's live data for binding and raises a property change only when an
 * object that is not Equals to the current one is assigned.
 */
namespace VellaTix.Sdk.XF.ViewModels;

using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

public class NowOnTvModel : BaseModel
{
    private NowOnTvPageLiveData _pageLiveData;

    public NowOnTvPageLiveData PageLiveData
    {
        get => _pageLiveData;
        set
        {
            if (Equals(_pageLiveData, value))
            {
                return;
            }

            _pageLiveData = value;
            OnPropertyChanged();
        }
    }
}
