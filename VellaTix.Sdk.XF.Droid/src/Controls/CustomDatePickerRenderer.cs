/*
 * Applies the custom date picker's text color, font and size to the native control with a
 * transparent background and no padding. It also forwards each date selection to the element's
 * accept callbacks. On an element change the selection handler is removed from the old picker and
 * attached to the new one.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Droid.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomDatePicker), typeof(CustomDatePickerRenderer))]

namespace VellaTix.Sdk.XF.Droid.Controls
{
    public class CustomDatePickerRenderer : DatePickerRenderer
    {
        public CustomDatePickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            var element = this.Element as CustomDatePicker;

            // This unsubscribes from e.OldElement, so the handler is removed from the picker
            // being detached.
            if (e.OldElement is CustomDatePicker oldElement)
            {
                oldElement.DateSelected -= CustomDatePicker_DateSelected;
            }

            // Styling and the subscription need a native control and a CustomDatePicker element; a
            // plain DatePicker is left with base behaviour.
            if (e.NewElement != null && Control != null && element != null)
            {
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);

                Control.SetTextColor(element.TextColor.ToAndroid());

                if (!string.IsNullOrWhiteSpace(element.FontFamily))
                {
                    // The font family is used as a file name under the Fonts asset folder; for
                    // example, "Brand.ttf" loads "Fonts/Brand.ttf".
                    Typeface tf = Typeface.CreateFromAsset(Context.Assets, $"Fonts/{ element.FontFamily }");
                    Control?.SetTypeface(tf, TypefaceStyle.Normal);
                }

                Control.SetTextSize(ComplexUnitType.Sp, (float)element.FontSize);
                Control.SetPadding(0, 0, 0, 0);

                element.DateSelected += CustomDatePicker_DateSelected;
            }
        }

        private void CustomDatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            var element = this.Element as CustomDatePicker;

            // Selections are ignored while the element has no binding context.
            if (element == null || element.BindingContext == null)
            {
                return;
            }

            // The synchronous callback runs first, then the asynchronous one; each receives the
            // element's current date and is skipped when null.
            element.OnAcceptAction?.Invoke(element.Date);
            element.OnAcceptActionAsync?.Invoke(element.Date);
        }
    }
}
