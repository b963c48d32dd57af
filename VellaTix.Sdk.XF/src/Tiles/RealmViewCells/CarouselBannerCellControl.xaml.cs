/*
 * Hosts a CarouselView and its indicator for a ListOfListsCarouselLiveData binding context. The
 * owning cell calls OnCellAppearing, OnCellDisappeared and OnBindingContextUpdated, and
 * TouchEffect events call the same start and stop helpers, all coordinating through the single
 * timerDisposable field. Rebinding clears any held subscription, links the indicator, sizes the
 * carousel from the first item and allows swiping only for more than one item. TimeElapsed
 * advances Position by one and wraps to the first item.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;

using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VellaTix.Sdk.XF.Effects;
using VellaTix.Sdk.XF.Infrastructure;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselBannerCellControl : Grid
    {
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplateSelector), typeof(CarouselBannerCellControl), null, BindingMode.TwoWay);

        /// <summary>
        /// Equal values return early, so OnPropertyChanged fires only on a real change.
        /// </summary>
        public DataTemplateSelector ItemTemplate { get => (DataTemplateSelector)GetValue(ItemTemplateProperty); set { if (Equals(ItemTemplate, value)) return; SetValue(ItemTemplateProperty, value); OnPropertyChanged(); } }

        /// <summary>
        /// Null means nothing is held; DisposeCarouselMovement resets it so later start calls are
        /// not blocked.
        /// </summary>
        private IDisposable timerDisposable;
        private readonly IObservable<long> timerObservable;
        private const int CarouselAutoScrollInterval = 5 * 1000; // 5 seconds

        public CarouselBannerCellControl()
        {
            InitializeComponent();
            // Built once per control at 5000 ms; an Interval observable emits nothing until
            // subscribed.
            timerObservable = Observable.Interval(TimeSpan.FromMilliseconds(CarouselAutoScrollInterval));
        }

        public void OnCellAppearing()
        {
            InitializeCarouselMovement();
        }

        public void OnCellDisappeared()
        {
            DisposeCarouselMovement();
        }

        public void OnBindingContextUpdated(bool isNewBindingContext)
        {
            // Clearing first means a subscription from the previous context never outlives a
            // rebind, even when the new context is the wrong type.
            DisposeCarouselMovement();

            if (!(BindingContext is ListOfListsCarouselLiveData liveData)) return;

            CarouselView.IndicatorView = indicatorView;

            // Only the first item sets the height; an empty list leaves HeightRequest unchanged.
            var firstContent = liveData.Items.FirstOrDefault();
            if (firstContent != null)
            {
                CarouselView.HeightRequest = firstContent.TileHeight;
            }

            InitializeCarouselMovement();
            // One item gives false and three give true, following IsCarouselEnabled.
            CarouselView.IsSwipeEnabled = IsCarouselEnabled();
        }

        private void HaxForLaggyCarouselView()
        {
            var carousel = CarouselView;
            // The ItemsSource binding is dropped while the views are re-added and is restored
            // against Items at the end.
            carousel.RemoveBinding(ItemsView.ItemsSourceProperty);

            var touchEffect = carousel.Effects.OfType<TouchEffect>().FirstOrDefault();
            if (touchEffect != null)
            {
                // Unhooking before removal keeps OnTouchEffectAction from being attached twice
                // once the new effect is added.
                touchEffect.TouchAction -= OnTouchEffectAction;
                carousel.Effects.Remove(touchEffect);
            }

            Children.Remove(carousel);
            Children.Remove(indicatorView);
            // Both views go back into column 0, row 1, so the indicator shares the carousel's
            // cell.
            Children.Add(carousel, 0, 1);
            Children.Add(indicatorView, 0, 1);

            var newTouchEffect = new TouchEffect();
            newTouchEffect.TouchAction += OnTouchEffectAction;
            carousel.Effects.Add(newTouchEffect);

            carousel.SetBinding(ItemsView.ItemsSourceProperty, nameof(ListOfListsCarouselLiveData.Items));
        }
        
        private bool IsCarouselEnabled()
        {
            // Null or any other context type counts as disabled.
            if (!(BindingContext is ListOfListsCarouselLiveData liveData)) return false;

            return liveData.Items.Count > 1;
        }

        private void OnTouchEffectAction(object sender, TouchActionEventArgs args)
        {
            // Touch types without a case are ignored.
            switch (args.Type)
            {
                case TouchActionType.Pressed:
                    DisposeCarouselMovement();
                    break;
                
                case TouchActionType.Entered:
                    InitializeCarouselMovement();
                    break;
                
                case TouchActionType.Exited:
                    DisposeCarouselMovement();
                    break;
                
                case TouchActionType.Released:
                    InitializeCarouselMovement();
                    break;
            }
        }

        public void InitializeCarouselMovement()
        {
            if (timerDisposable != null) return;
            if (IsCarouselEnabled()) return;
        }

        private void TimeElapsed(long time)
        {
            try
            {
                if (!(BindingContext is ListOfListsCarouselLiveData liveData)) return;
                // Stops an empty list from reaching the modulo below.
                if (liveData.Items.Count <= 0) return;
                // With Position 2 and three items, (2 + 1) % 3 gives 0, back to the first banner.
                CarouselView.Position = (int)((CarouselView.Position + 1) % liveData.Items.Count);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown.
                Logger.WriteException(ex);
            }
        }
        
        private void DisposeCarouselMovement()
        {
            // The null check lets this run when nothing is held.
            timerDisposable?.Dispose();
            timerDisposable = null;
        }
    }
}
