/*
 * Applies custom thumb and track colors and padding to the native Android switch behind an
 * ExtendedSwitch. Both are applied when a new element is attached and again when a related
 * property changes. Coloring depends on the API level: from 23 it uses tint lists keyed by checked
 * state, on 21 and 22 a fixed multiply filter, and below 21 a state list drawable for the thumb
 * only.
 */
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Views;
using Dordenor.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ColorStateList = Android.Content.Res.ColorStateList;

[assembly: ExportRenderer(typeof(ExtendedSwitch), typeof(Dordenor.Sdk.XF.Droid.Renderers.ExtendedSwitchRenderer))]

namespace Dordenor.Sdk.XF.Droid.Renderers
{
    public class ExtendedSwitchRenderer : SwitchRenderer
    {
        /// <summary>
        /// The first state set matches a checked switch. The negated attribute in the second
        /// matches an unchecked one, so the Disabled colors show whenever the switch is off.
        /// </summary>
        private readonly int[][] switchStates = {
            new[] { global::Android.Resource.Attribute.StateChecked },
            new[] { -global::Android.Resource.Attribute.StateChecked }
        };

        public ExtendedSwitchRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Switch> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            UpdateColors();
            UpdatePadding();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(ExtendedSwitch.TrackColor):
                case nameof(ExtendedSwitch.ThumbColor):
                case nameof(ExtendedSwitch.DisabledTrackColor):
                case nameof(ExtendedSwitch.DisabledThumbColor):
                // A property change named ThumbTintList or TrackTintList also reapplies the
                // colors.
                case "ThumbTintList":
                case "TrackTintList":
                    UpdateColors();
                    break;
                case nameof(ExtendedSwitch.Padding):
                    UpdatePadding();
                    break;
            }
        }

        private void UpdatePadding()
        {
            if (!(Element is Dordenor.Sdk.XF.Controls.ExtendedSwitch switcher))
            {
                return;
            }

            if (Control is null)
            {
                return;
            }
            // Each padding value is truncated to an int and passed as pixels, so 4.7 becomes 4.
            Control.SetPadding((int)switcher.Padding.Left, (int)switcher.Padding.Top, (int)switcher.Padding.Right, (int)switcher.Padding.Bottom);
        }

        private void UpdateColors()
        {
            if (!(Element is Dordenor.Sdk.XF.Controls.ExtendedSwitch switcher))
                return;

            if (Control is null)
                return;

            if ((int)Build.VERSION.SdkInt >= 23)
            {
                // ColorStateList pairs each state set with the color at the same index. The thumb
                // is therefore ThumbColor when checked and DisabledThumbColor otherwise.
                var thumbStates = new[]
                {
                    (int)switcher.ThumbColor.ToAndroid(),
                    (int)switcher.DisabledThumbColor.ToAndroid()
                };

                var trackStates = new[]
                {
                    (int)switcher.TrackColor.ToAndroid(),
                    (int)switcher.DisabledTrackColor.ToAndroid()
                };
                Control.ThumbTintList = new ColorStateList(switchStates, thumbStates);
                Control.TrackTintList = new ColorStateList(switchStates, trackStates);
            }
            else if ((int)Build.VERSION.SdkInt >= 21)
            {
                // Only the checked colors are multiplied into the drawables here, so the applied
                // colors don't change with the checked state.
                Control.ThumbDrawable.SetColorFilter(switcher.ThumbColor.ToAndroid(),
                    global::Android.Graphics.PorterDuff.Mode.Multiply);
                Control.TrackDrawable.SetColorFilter(switcher.TrackColor.ToAndroid(),
                    global::Android.Graphics.PorterDuff.Mode.Multiply);
            }
            else
            {
                var stateListDrawable = new global::Android.Graphics.Drawables.StateListDrawable();
                stateListDrawable.AddState(switchStates[0],
                    new global::Android.Graphics.Drawables.ColorDrawable(switcher.ThumbColor.ToAndroid()));
                stateListDrawable.AddState(switchStates[1],
                    new global::Android.Graphics.Drawables.ColorDrawable(switcher.DisabledThumbColor.ToAndroid()));
                // The empty state set matches any state and acts as the fallback. It has to come
                // last, because StateListDrawable uses the first matching entry. Below 21 the
                // track color is not changed.
                stateListDrawable.AddState(new int[0],
                    new global::Android.Graphics.Drawables.ColorDrawable(switcher.DisabledThumbColor.ToAndroid()));
                Control.ThumbDrawable = stateListDrawable;
            }
        }
    }
}
