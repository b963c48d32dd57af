/*
 * A ContentView whose only content is a left-aligned GradientBoxView. Any change to the colours,
 * Progress or TileWidth copies the colours onto the bar and resizes it to the clamped share of
 * TileWidth.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A gradient bar as wide as Progress (0 to 1) of TileWidth.
    /// </summary>
    public class GradientProgressBarControl : ContentView
    {
        public static readonly BindableProperty StartColorProperty = BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(GradientProgressBarControl), Color.Default, propertyChanged: OnBarChanged);
        public static readonly BindableProperty EndColorProperty = BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(GradientProgressBarControl), Color.Default, propertyChanged: OnBarChanged);
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(GradientProgressBarControl), 0d, propertyChanged: OnBarChanged);
        public static readonly BindableProperty TileWidthProperty = BindableProperty.Create(nameof(TileWidth), typeof(double), typeof(GradientProgressBarControl), 0d, propertyChanged: OnBarChanged);

        public Color StartColor { get => (Color)GetValue(StartColorProperty); set => SetValue(StartColorProperty, value); }
        public Color EndColor { get => (Color)GetValue(EndColorProperty); set => SetValue(EndColorProperty, value); }
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        public double TileWidth { get => (double)GetValue(TileWidthProperty); set => SetValue(TileWidthProperty, value); }

        /// <summary>
        /// Start alignment keeps the bar anchored at the left, so its WidthRequest shows as a
        /// partial fill instead of being stretched.
        /// </summary>
        private readonly GradientBoxView bar = new GradientBoxView { HorizontalOptions = LayoutOptions.Start };

        public GradientProgressBarControl()
        {
            Content = bar;
        }

        /// <summary>
        /// Every one of the four properties runs this full update. The constructor does not call
        /// it, so the bar keeps its own defaults until one of them is set.
        /// </summary>
        private static void OnBarChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (GradientProgressBarControl)bindable;
            control.bar.StartColor = control.StartColor;
            control.bar.EndColor = control.EndColor;
            // Progress is clamped to the range 0 to 1 before it scales TileWidth. With TileWidth
            // 200, a Progress of 0.35 gives 70, 1.4 gives 200, and -0.2 gives 0.
            control.bar.WidthRequest = control.TileWidth * Math.Max(0, Math.Min(1, control.Progress));
        }
    }
}
