/*
 * Defines an attached bool property that fades a VisualElement in or out rather than switching
 * IsVisible at once. When the value changes, the handler picks one of two fixed fade settings,
 * awaits FadeTo, and only then writes IsVisible. When a hidden element is shown, it is made
 * visible at zero opacity first so the fade-in can be seen. When an element is hidden, it stays
 * visible until its fade to zero completes.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class Animation
    {
        /// <summary>
        /// Defaults to true with one-way binding; the handler runs only when the stored value
        /// actually changes.
        /// </summary>
        public static readonly BindableProperty IsVisibleWithAnimationProperty = BindableProperty
            .CreateAttached("IsVisibleWithAnimation",
                typeof(bool),
                typeof(VisualElement),
                true,
                BindingMode.OneWay,
                propertyChanged: OnIsVisibleWithAnimationChanged);

        private static readonly FadeAnimationConfig FadeToVisibleConfig = new FadeAnimationConfig
        {
            Fade = 1,
            Easing = Easing.CubicOut,
            Time = 200
        };
        private static readonly FadeAnimationConfig FadeToInvisibleConfig = new FadeAnimationConfig
        {
            Fade = 0,
            Easing = Easing.CubicIn,
            Time = 150
        };

        public static bool GetIsVisibleWithAnimation(BindableObject view)
        {
            return (bool)view.GetValue(IsVisibleWithAnimationProperty);
        }

        public static void SetIsVisibleWithAnimation(BindableObject view, bool value)
        {
            view.SetValue(IsVisibleWithAnimationProperty, value);
        }

        private static async void OnIsVisibleWithAnimationChanged(BindableObject bindable, object oldValue, object newValueObj)
        {
            // Targets that are not VisualElements and values that are not bool are ignored.
            if (bindable is not VisualElement element || newValueObj is not bool newIsVisible) return;

            // An element that is already visible is not reset, so its fade starts from whatever
            // opacity it has.
            if (!element.IsVisible && newIsVisible)
            {
                element.Opacity = 0;
                element.IsVisible = true;
            }

            var config = newIsVisible ? FadeToVisibleConfig : FadeToInvisibleConfig;
            await element.FadeTo(config.Fade, config.Time, config.Easing);

            // This is set after the await, so on hiding the element fades out while still visible
            // and is hidden at opacity 0.
            element.IsVisible = newIsVisible;
        }

        private class FadeAnimationConfig
        {
            public double Fade { get; set; }
            public uint Time { get; set; }
            public Easing Easing { get; set; }
        }
    }
}
