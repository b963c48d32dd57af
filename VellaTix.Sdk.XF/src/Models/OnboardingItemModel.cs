using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// One onboarding slide: the CMS content's picture and texts, its place among the slides and
    /// the back/next commands.
    /// </summary>
    public class OnboardingItemModel : BaseModel
    {
        public OnboardingItemModel()
        {
        }

        public OnboardingItemModel(PageContentResult content)
        {
            Title = content?.Title;
            Lead = content?.Lead;
            Text = content?.Text;
            ImageUrl = content?.ImageUrl;
        }

        public string Title { get; set; }

        public string Lead { get; set; }

        public string Text { get; set; }

        public string ImageUrl { get; set; }

        public int PageIndex { get; set; }

        public int TotalPagesCount { get; set; }

        public bool IsFirstPage { get; set; }

        public bool IsLastPage { get; set; }

        public ICommand SlideNextCommand { get; set; }

        public ICommand SlideBackCommand { get; set; }

        /// <summary>
        /// Set when the onboarding page is closed, so a cell still bound to the slide lets it go.
        /// </summary>
        public bool IsOnboardingDisposed { get; set; }
    }
}
