using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The onboarding carousel shown at the first start: its slides and the one shown.
    /// </summary>
    public class OnboardingModel : BaseModel
    {
        public ThreadSafeObservableCollection<OnboardingItemModel> Items { get; set; }

        public int ActualSlide { get; set; }
    }
}
