/*
 * Holds the binge-watching popup's visibility, countdown, next-content text and loading flags,
 * with change notifications added by the PropertyChanged weaver so bound views update on each set.
 */
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.Models
{
    [AddINotifyPropertyChangedInterface]
    public class BingeWatchingModel : BaseModel
    {
        public bool IsBingeWatchingPopupVisible { get; set; }

        public bool IsBingeWatchingEnabled { get; set; }

        public double BingeWatchingPopupCountdown { get; set; }

        public string NextContentStartInfo { get; set; }

        public string NextContentDescription { get; set; }

        public bool IsNextContentLoading { get; set; }

        public bool IsProgressLoading { get; set; }

        public bool IsNextContentIsLiveAsset { get; set; }
    }
}
