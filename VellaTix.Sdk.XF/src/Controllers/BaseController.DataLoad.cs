using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The rest of BaseController: the loading state its pages bind to (busy flag and loading
    /// indicator) and the change-notifying setter its properties use.
    /// </summary>
    public abstract partial class BaseController
    {
        private bool isDataLoadingActive;
        private bool isLoadingIndicatorVisible;

        /// <summary>
        /// True between StartDataLoad and FinishDataLoad.
        /// </summary>
        public bool IsDataLoadingActive
        {
            get => isDataLoadingActive;
            protected set => SetProperty(ref isDataLoadingActive, value);
        }

        public bool IsLoadingIndicatorVisible
        {
            get => isLoadingIndicatorVisible;
            set => SetProperty(ref isLoadingIndicatorVisible, value);
        }

        /// <summary>
        /// A load begins; the indicator is shown unless the load runs in the background.
        /// </summary>
        protected void StartDataLoad(bool showLoadingIndicator = true)
        {
            IsDataLoadingActive = true;
            IsLoadingIndicatorVisible = showLoadingIndicator;
        }

        /// <summary>
        /// The load has ended: the indicator hides and the controller counts as loaded.
        /// </summary>
        protected void FinishDataLoad()
        {
            IsDataLoadingActive = false;
            IsLoadingIndicatorVisible = false;
            IsLoaded = true;
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged when the value really changes.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
