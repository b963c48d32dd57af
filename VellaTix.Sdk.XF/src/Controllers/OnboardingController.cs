using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Turns a sequence of page content results into numbered onboarding slides and moves between
    /// them.
    /// </summary>
    public class OnboardingController : BaseController<OnboardingModel>
    {
        /// <summary>
        /// Navigation service.
        /// </summary>
        protected readonly INavigationService navigationService;

        /// <summary>
        /// Indicates whether the controller's resources were disposed.
        /// </summary>
        private bool disposed = default;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnboardingController"/> class.
        /// </summary>
        /// <param name="navigationService">The INavigation service</param>
        public OnboardingController(INavigationService navigationService)
        {
            this.navigationService = navigationService;

            this.SetCommands();
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void SetParameter(object parameter)
        {
            // Any other parameter type is ignored and leaves the current items untouched.
            if (!(parameter is IEnumerable<PageContentResult> contentItems))
            {
                return;
            }

            int contentItemId = 1;
            // Counting first may enumerate the sequence twice; a sequence that changes between
            // passes would give wrong page totals.
            int totalContentItems = contentItems.Count();

            var onboardingItems = new List<OnboardingItemModel>();
            foreach (var contentItem in contentItems)
            {
                // PageIndex is 1-based, so with three items the indexes are 1, 2, 3 and only the
                // third is the last page.
                var onboardingItem = new OnboardingItemModel(contentItem)
                {
                    PageIndex = contentItemId++,
                    TotalPagesCount = totalContentItems
                };

                onboardingItem.IsFirstPage = onboardingItem.PageIndex == 1;

                onboardingItem.IsLastPage = onboardingItem.PageIndex == totalContentItems;

                // On the last slide "next" closes the modal instead of advancing; with a single
                // item that slide is both first and last.
                if (onboardingItem.IsLastPage)
                {
                    onboardingItem.SlideNextCommand = new Command(this.CloseOnboardingAsync);
                }
                else
                {
                    onboardingItem.SlideNextCommand = new Command(this.GoToNextSlide);
                }

                onboardingItem.SlideBackCommand = new Command(this.GoToPreviousSlide);

                onboardingItems.Add(onboardingItem);
            }

            this.Model.Items = new Abstractions.Data.ThreadSafeObservableCollection<OnboardingItemModel>(onboardingItems);
        }

        /// <summary>
        /// Method to go to the next page.
        /// </summary>
        private void GoToNextSlide()
        {
            // ActualSlide is 0-based, unlike PageIndex, so with three items it stops at 2.
            if (this.Model.ActualSlide < this.Model.Items.Count - 1)
            {
                this.Model.ActualSlide++;
            }
        }

        /// <summary>
        /// Method to go back to previous page.
        /// </summary>
        private void GoToPreviousSlide()
        {
            if (this.Model.ActualSlide > 0)
            {
                this.Model.ActualSlide--;
            }
        }

        /// <summary>
        /// Method to close the onboarding view.
        /// </summary>
        private async void CloseOnboardingAsync()
        {
            await navigationService.NavigationModals.CloseModalAsync();
        }

        /// <summary>
        /// Releases unmanaged and, optionally, managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return early, so slides are flagged and the base disposed only once.
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            // Items are flagged before the base is disposed, so slides can tell the onboarding has
            // ended; a model with no items is skipped.
            if (this.Model?.Items != null)
            {
                foreach (var item in this.Model.Items)
                {
                    item.IsOnboardingDisposed = true;
                }
            }

            base.Dispose(disposing);
        }
    }
}
