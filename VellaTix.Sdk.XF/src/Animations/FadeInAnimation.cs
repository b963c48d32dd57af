/*
 * Fades the triggering view to full opacity over 250 ms with linear easing, and does nothing for a
 * null sender.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Animations
{
    public class FadeInAnimation : TriggerAction<View>
    {
        protected override async void Invoke(View sender)
        {
            if (sender != null)
            {
                await sender.FadeTo(1, 250, Easing.Linear);
            }
        }
    }
}
