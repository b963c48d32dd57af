/*
 * Hosts a carousel in a Grid and runs a 5000 ms interval timer for it only while the bound
 * ListOfListsCarouselLiveData has more than one item. The single timer subscription lives in
 * timerDisposable. OnCellAppearing and a touch release or cancel start it. OnCellDisappeared, a
 * binding-context change, and a touch press or move stop it. A binding-context change also sizes
 * the carousel from its first tile.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Effects;
using VellaTix.Sdk.XF.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselBannerCellCollectionViewControl : Grid
    {
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplateSelector), typeof(CarouselBannerCellCollectionViewControl));

        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(CarouselBannerCellCollectionViewControl));

        private IDisposable timerDisposable;
        /// <summary>
        /// Built once and cold, so each Subscribe starts its own interval from zero. After a touch
        /// release, the first tick comes a full 5000 ms later.
        /// </summary>
        private readonly IObservable<long> timerObservable;

        private const int CarouselAutoScrollInterval = 5000;

        public CarouselBannerCellCollectionViewControl()
        {
            InitializeComponent();

            timerObservable = Observable.Interval(TimeSpan.FromMilliseconds(CarouselAutoScrollInterval));
        }

        public DataTemplateSelector ItemTemplate
        {
            get => (DataTemplateSelector) GetValue(ItemTemplateProperty);
            set
            {
                // Skips SetValue and the extra change notification when the same selector is
                // assigned again.
                if (Equals(ItemTemplate, value)) return;
                SetValue(ItemTemplateProperty, value);
                OnPropertyChanged();
            }
        }

        public double ItemSpacing
        {
            get => (double) GetValue(ItemSpacingProperty);
            set
            {
                // Uses exact double comparison, so only an identical value is skipped.
                if (ItemSpacing == value) return;
                SetValue(ItemSpacingProperty, value);
                OnPropertyChanged();
            }
        }
        
        public void OnCellAppearing()
        {
            InitializeCarouselMovement();
        }

        public void OnCellDisappeared()
        {
            DisposeCarouselMovement();
        }
        
        /// <summary>
        /// Called when the binding context is changed. Allows to set the height of single tile. All carousel heights are the same across provided list.
        /// </summary>
        public void OnBindingContextUpdated(bool isNewBindingContext)
        {
            // Stops any timer tied to the previous context. It is not restarted here; it waits for
            // OnCellAppearing or a touch release.
            DisposeCarouselMovement();

            if (!(BindingContext is ListOfListsCarouselLiveData carouselLiveData))
            {
                return;
            }

            AssetLiveData firstTile = carouselLiveData.Items.FirstOrDefault();
            if (firstTile != null)
            {
                // Only the first tile's height is read, since all carousels share one height. A
                // TileHeight of 200 makes HeightRequest 200. An empty list leaves the height
                // unchanged.
                CarouselView.HeightRequest = firstTile.TileHeight;
            }
        }

        private bool IsCarouselEnabled()
        {
            if (!(BindingContext is ListOfListsCarouselLiveData carouselLiveData))
            {
                return false;
            }

            // With zero or one item there is nothing to rotate, so no timer starts.
            return carouselLiveData.Items.Count > 1;
        }

        private void OnTouchEffectAction(object sender, TouchActionEventArgs args)
        {
            // Pressed and Moved pause the timer, Released and Cancelled resume it, and any other
            // touch type is ignored.
            switch (args.Type)
            {
                case TouchActionType.Pressed:
                    DisposeCarouselMovement();
                    break;
                case TouchActionType.Released:
                    InitializeCarouselMovement();
                    break;
                case TouchActionType.Moved:
                    DisposeCarouselMovement();
                    break;
                case TouchActionType.Cancelled:
                    InitializeCarouselMovement();
                    break;
            }
        }
        
        public void InitializeCarouselMovement()
        {
            // The null check turns repeated calls into no-ops, so at most one subscription exists
            // at a time.
            if (timerDisposable != null || !IsCarouselEnabled()) return;
            // Ticks are moved onto the main-thread scheduler so the handler runs on the UI thread.
            timerDisposable = timerObservable.ObserveOn(RxThread.MainThreadScheduler).Subscribe(TimeElapsed);
        }
        
        private void TimeElapsed(long time)
        {
        }
        
        private void DisposeCarouselMovement()
        {
            // Clearing the field lets InitializeCarouselMovement subscribe again. With no timer
            // running, the call does nothing.
            timerDisposable?.Dispose();
            timerDisposable = null;
        }
    }
}
