/*
 * Styles the shared custom button on Android by looking up its style name in a static table and
 * applying that entry's background drawable and text color. On API 21 and later it also removes
 * the default state animator. Every override returns early once the renderer is disposed, and
 * reports exceptions to Sentry instead of letting them escape. The utility service is resolved
 * lazily on first use and cached in a field.
 */
using Android.OS;
using Autofac;
using Dordenor.Sdk.Lib.Droid.Services;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Droid.Controls;
using VellaTix.Sdk.XF.Droid.Infrastructure;
using System;
using system = System;
using System.ComponentModel;
using AndroidX.Core.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ContextCompat = AndroidX.Core.Content.ContextCompat;

[assembly: ExportRenderer(typeof(CustomButton), typeof(CustomButtonRenderer))]

namespace VellaTix.Sdk.XF.Droid.Controls
{
    public class CustomButtonRenderer : ButtonRenderer
    {
        protected bool isDisposed = false;

        protected IDroidUtilsService droidUtils;
        /// <summary>
        /// The scope is disposed right after resolving, and the resolved instance is kept in the
        /// field for all later calls.
        /// </summary>
        protected IDroidUtilsService DroidUtils
        {
            get
            {
                if (droidUtils == null)
                {
                    using (var scope = AppContainer.Container.BeginLifetimeScope())
                    {
                        droidUtils = scope.Resolve<IDroidUtilsService>();
                    }
                }
                return droidUtils;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            if (isDisposed) return;

            try
            {
                base.OnElementChanged(e);

                if (Control != null)
                {
                    var customButton = (CustomButton)Element;
                    // An empty or whitespace style name falls back to "Default". A name missing
                    // from the table makes the dictionary lookup throw; the catch below reports
                    // it, and no background or color is applied.
                    var buttonStyle = string.IsNullOrWhiteSpace(customButton.ButtonStyle) ? "Default" : customButton.ButtonStyle;
                    var buttonStyleSet = DroidStyles.ButtonStyles[buttonStyle];
                    var buttonControl = Control as Android.Widget.Button;

                    buttonControl.SetBackgroundResource(buttonStyleSet.BackgroundResource);
                    // ContextCompat.GetColor turns the color resource id into a packed ARGB int,
                    // which the utility service converts to a color for SetTextColor.
                    buttonControl.SetTextColor(DroidUtils.GetColorFromInteger(ContextCompat.GetColor(Context, buttonStyleSet.TextColorResource)));

                    // StateListAnimator exists only from API 21, so it is cleared only there; null
                    // removes the platform's pressed elevation animation.
                    if ((int)Build.VERSION.SdkInt >= 21)
                    {
                        Control.StateListAnimator = null;
                    }
                }
            }
            catch(system.Exception ex)
            {
                ex.SendToSentry();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isDisposed) return;

            try
            {
                base.OnElementPropertyChanged(sender, e);
            }
            catch (system.Exception ex)
            {
                ex.SendToSentry();
            }
        }

        public override SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            // After disposal, and on failure below, a default SizeRequest is returned, which has
            // zero width and height.
            if (isDisposed) return default;

            try
            {
                return base.GetDesiredSize(widthConstraint, heightConstraint);
            }
            catch (system.Exception ex)
            {
                ex.SendToSentry();
                return default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed) return;

            // The flag is set before base disposal, so calls arriving during or after it return
            // early.
            isDisposed = true;

            base.Dispose(disposing);
        }
    }
}
