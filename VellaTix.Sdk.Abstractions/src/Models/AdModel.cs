/*
 * Holds the display state of an advert that is playing and sends property-change notifications
 * when a value actually changes. Each setter compares the new value with the stored one and
 * returns early, so assigning the same value raises nothing. Duration is also exposed as an
 * observable stream built on those same change events. That makes the order and names of the
 * notifications raised by the Duration setter matter to subscribers.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;

namespace VellaTix.Sdk.Abstractions.Models
{
    public class AdModel : BaseModel
    {
        private int? adPosition;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other text fields.
        /// </summary>
        private string adPositionDescription = string.Empty;
        private string description;
        private TimeSpan duration;
        private bool isPlayingAd = false;
        private bool isLoaderVisible = false;
        private TimeSpan progress;
        private string title;
        private int? totalAds;

        public int? AdPosition
        {
            get => adPosition;
            set
            {
                if (adPosition == value)
                    return;
                adPosition = value;
                RaisePropertyChanged(nameof(AdPosition));
            }
        }

        public string AdPositionDescription
        {
            get => adPositionDescription;
            set
            {
                if (adPositionDescription == value)
                    return;
                adPositionDescription = value;
                RaisePropertyChanged(nameof(AdPositionDescription));
            }
        }

        public string Description
        {
            get => description;
            set
            {
                if (description == value)
                    return;
                description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        public TimeSpan Duration
        {
            get => duration;
            set
            {
                if (duration == value)
                    return;
                duration = value;
                // Two notifications go out in this order. The DurationChanged stream filters on
                // the name Duration, so it reacts only to the second one.
                RaisePropertyChanged(nameof(DurationChanged));
                RaisePropertyChanged(nameof(Duration));
            }
        }

        public bool IsPlayingAd
        {
            get => isPlayingAd;
            set
            {
                if (isPlayingAd == value)
                    return;
                isPlayingAd = value;
                RaisePropertyChanged(nameof(IsPlayingAd));
            }
        }

        public bool IsLoaderVisible
        {
            get => isLoaderVisible;
            set
            {
                if (isLoaderVisible == value)
                    return;
                isLoaderVisible = value;
                RaisePropertyChanged(nameof(IsLoaderVisible));
            }
        }

        public TimeSpan Progress
        {
            get => progress;
            set
            {
                if (progress == value)
                    return;
                progress = value;
                RaisePropertyChanged(nameof(Progress));
            }
        }

        public string Title
        {
            get => title;
            set
            {
                if (title == value)
                    return;
                title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        public int? TotalAds
        {
            get => totalAds;
            set
            {
                if (totalAds == value)
                    return;
                totalAds = value;
                RaisePropertyChanged(nameof(TotalAds));
            }
        }

        /// <summary>
        /// Each read of this property builds a new observable: subscribing attaches a
        /// PropertyChanged handler and disposing the subscription detaches it. It emits the current
        /// Duration property rather than anything from the event args, so a subscriber sees nothing
        /// until the duration next changes. For example, setting Duration from zero to 30 s yields
        /// one value of 30 s.
        /// </summary>
        public IObservable<TimeSpan> DurationChanged => Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(h => PropertyChanged += h, h => PropertyChanged -= h)
            .Where(e => e.EventArgs.PropertyName == nameof(Duration))
            .Select(x => Duration);

        public AdModel()
        {
        }
    }
}
