/*
 * Bindable model holding one ListOfListsLiveData value. It is set through SetProperty so bound
 * views can be told when it changes.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Repositories.LiveData;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class ListOfListsModel : BaseModel
    {
        private ListOfListsLiveData listOfListsLiveData;

        public ListOfListsLiveData ListOfListsLiveData
        {
            get => listOfListsLiveData;
            set => SetProperty(ref listOfListsLiveData, value);
        }
    }
}
