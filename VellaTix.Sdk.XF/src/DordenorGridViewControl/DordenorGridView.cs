/*
 * Bindable properties hold the items, template and layout settings that a platform view reads. The
 * platform view sets Provider, and the scroll and reload calls here pass through to it. Until
 * Provider is set, those calls do nothing. In the other direction, the platform view calls the
 * Send and Raise methods, which republish what happened as .NET events and as an observable of
 * appearing indexes. SendItemTapped picks a navigation command for the tapped item and runs it.
 */
using System;
using System.Collections;
using System.Reactive.Subjects;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    /// <summary>
    /// A virtualised grid or list of FastCells drawn by a platform view: the items and their
    /// template, the layout (linear, grid, horizontal, items per row, spacing, padding), and the
    /// scroll commands and events exchanged with the platform view.
    /// </summary>
    public class DordenorGridView : View, IScrollAwareElement
    {
        /// <summary>
        /// Untyped and null by default. The position indicator enumerates it only to count items,
        /// so any IEnumerable works there.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(DordenorGridView));
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(DordenorGridView));
        public static readonly BindableProperty ContentPaddingProperty =
            BindableProperty.Create(nameof(ContentPadding), typeof(Thickness), typeof(DordenorGridView), default(Thickness));
        public static readonly BindableProperty IsScrollEnabledProperty =
            BindableProperty.Create(nameof(IsScrollEnabled), typeof(bool), typeof(DordenorGridView), true);
        public static readonly BindableProperty RowSpacingProperty =
            BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(DordenorGridView), 0d);
        public static readonly BindableProperty ColumnSpacingProperty =
            BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(DordenorGridView), 0d);
        public static readonly BindableProperty LayoutTypeProperty =
            BindableProperty.Create(nameof(LayoutType), typeof(IGVLayoutType), typeof(DordenorGridView), IGVLayoutType.Linear);
        public static readonly BindableProperty MaxItemsPerRowProperty =
            BindableProperty.Create(nameof(MaxItemsPerRow), typeof(int), typeof(DordenorGridView), 1);
        public static readonly BindableProperty IsHorizontalProperty =
            BindableProperty.Create(nameof(IsHorizontal), typeof(bool), typeof(DordenorGridView), false);
        public static readonly BindableProperty CellHeightExpandBehaviorProperty =
            BindableProperty.Create(nameof(CellHeightExpandBehavior), typeof(IGVCellHeightExpandBehavior), typeof(DordenorGridView), IGVCellHeightExpandBehavior.NoExpand);
        public static readonly BindableProperty ItemWidthProperty =
            BindableProperty.Create(nameof(ItemWidth), typeof(double), typeof(DordenorGridView), -1d);
        public static readonly BindableProperty HasDifferentControlsProperty =
            BindableProperty.Create(nameof(HasDifferentControls), typeof(bool), typeof(DordenorGridView), false);
        public static readonly BindableProperty CanLoadMoreItemsProperty =
            BindableProperty.Create(nameof(CanLoadMoreItems), typeof(bool), typeof(DordenorGridView), false);
        /// <summary>
        /// Unlike the other flags, which default to false (scrolling excepted), view pooling is on
        /// unless it is turned off.
        /// </summary>
        public static readonly BindableProperty SharedViewPoolProperty =
            BindableProperty.Create(nameof(SharedViewPool), typeof(bool), typeof(DordenorGridView), true);

        /// <summary>
        /// Never completed. It is exposed only as IObservable, so subscribers can listen but cannot
        /// push indexes. Each subscriber runs synchronously on whatever thread calls
        /// SendCellAppearing.
        /// </summary>
        private readonly Subject<int> onCellAppearing = new Subject<int>();

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public Thickness ContentPadding { get => (Thickness)GetValue(ContentPaddingProperty); set => SetValue(ContentPaddingProperty, value); }
        public bool IsScrollEnabled { get => (bool)GetValue(IsScrollEnabledProperty); set => SetValue(IsScrollEnabledProperty, value); }
        public double RowSpacing { get => (double)GetValue(RowSpacingProperty); set => SetValue(RowSpacingProperty, value); }
        public double ColumnSpacing { get => (double)GetValue(ColumnSpacingProperty); set => SetValue(ColumnSpacingProperty, value); }
        public IGVLayoutType LayoutType { get => (IGVLayoutType)GetValue(LayoutTypeProperty); set => SetValue(LayoutTypeProperty, value); }
        public int MaxItemsPerRow { get => (int)GetValue(MaxItemsPerRowProperty); set => SetValue(MaxItemsPerRowProperty, value); }
        public bool IsHorizontal { get => (bool)GetValue(IsHorizontalProperty); set => SetValue(IsHorizontalProperty, value); }
        public IGVCellHeightExpandBehavior CellHeightExpandBehavior { get => (IGVCellHeightExpandBehavior)GetValue(CellHeightExpandBehaviorProperty); set => SetValue(CellHeightExpandBehaviorProperty, value); }
        public double ItemWidth { get => (double)GetValue(ItemWidthProperty); set => SetValue(ItemWidthProperty, value); }
        public bool HasDifferentControls { get => (bool)GetValue(HasDifferentControlsProperty); set => SetValue(HasDifferentControlsProperty, value); }
        public bool CanLoadMoreItems { get => (bool)GetValue(CanLoadMoreItemsProperty); set => SetValue(CanLoadMoreItemsProperty, value); }
        public bool SharedViewPool { get => (bool)GetValue(SharedViewPoolProperty); set => SetValue(SharedViewPoolProperty, value); }

        /// <summary>
        /// Set by the platform view; receives the scroll commands.
        /// </summary>
        public IIGVProvider Provider { get; set; }

        /// <summary>
        /// The vertical offset the platform view restores when the page appears again.
        /// </summary>
        public double ScrollYOnAppearing { get; private set; }

        /// <summary>
        /// Index of each item whose cell comes into view.
        /// </summary>
        public IObservable<int> OnCellAppearing => onCellAppearing;

        public event EventHandler OnStartScroll;
        public event EventHandler OnStopScroll;
        public event EventHandler<IGVScrollEventArgs> OnScroll;

        public void ScrollToItemWithIndex(int index, bool animated) => Provider?.ScrollToItemWithIndex(index, animated);

        public void ReloadData() => Provider?.ReloadData();

        /// <summary>
        /// The offset is stored even when Provider is null, so it can still be read later. The
        /// value passed on is narrowed to float.
        /// </summary>
        public void SetScrollYOnAppearing(double y)
        {
            ScrollYOnAppearing = y;
            Provider?.ScrollToOffset((float)y);
        }

        /// <summary>
        /// Called by the platform view. Every subscriber, such as each position indicator, sees the
        /// index before this returns.
        /// </summary>
        public void SendCellAppearing(int index) => onCellAppearing.OnNext(index);

        /// <summary>
        /// All three Raise methods are no-ops when nothing is subscribed, and they pass this grid
        /// view as the sender.
        /// </summary>
        public void RaiseOnScroll(IGVScrollEventArgs scrollEventArgs) => OnScroll?.Invoke(this, scrollEventArgs);

        public void RaiseOnStartScroll() => OnStartScroll?.Invoke(this, EventArgs.Empty);

        public void RaiseOnStopScroll() => OnStopScroll?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// A tap on an item, as the platform view reports it: a banner's runs NavigateFromBannerCommand
        /// (its target, as the other banner cells' taps), any other the command GoToCommandConverter
        /// picks by the tile's type (a channel's guide, any other tile's asset page). A product page's
        /// row (VodsPageItem) is tapped as its title.
        /// </summary>
        public void SendItemTapped(object item)
        {
            // A product-page row is swapped for its Asset here. The type lookup and the banner
            // check below then look at the asset, not the row.
            if (item is VellaTix.Sdk.Abstractions.LiveData.VodsPageLiveData.VodsPageItem row)
                item = row.Asset;
            // Null when the item is not an IBaseTileLiveData. The converter is then given a null
            // type.
            var type = (item as VellaTix.Sdk.Abstractions.LiveData.IBaseTileLiveData)?.Type;
            // The banner branch resolves the command factory from AppContainer.Container on every
            // tap. Every other item gets a fresh GoToCommandConverter. If the converter's result
            // is not an ICommand, the as cast leaves command null.
            var command = (item as VellaTix.Sdk.Abstractions.LiveData.AssetLiveData)?.BannerLiveData != null
                ? Autofac.ResolutionExtensions.Resolve<VellaTix.Sdk.Abstractions.Commands.ICommandFactory>(VellaTix.Sdk.Portable.Infrastructure.AppContainer.Container)
                    .GetCommand(nameof(Commands.NavigateFromBannerCommand), VellaTix.Sdk.Portable.Infrastructure.AppContainer.Container)
                : new Converters.GoToCommandConverter().Convert(type, typeof(System.Windows.Input.ICommand), null, System.Globalization.CultureInfo.CurrentCulture) as System.Windows.Input.ICommand;
            // A null command, or one whose CanExecute refuses the item, means the tap has no
            // effect.
            if (command != null && command.CanExecute(item))
                command.Execute(item);
        }
    }
}
