/*
 * Wraps Android window and activity APIs for screen control. It handles keep-screen-on, requested
 * orientation, fullscreen mode, orientation queries and safe-area insets. Every call goes through
 * the current activity that Xamarin.Essentials exposes, and most changes are posted to the main
 * thread, so they take effect after the method returns. CurrentPageOrientation is shared state.
 * The portrait and landscape setters and InvokeOnOrientationChange update it, but
 * SetOrientationSensor does not. EnterFullscreenMode and RevertDefaultUiVisibility share
 * defaultUiVisibility, so on versions before Android 11 a revert restores what the last enter
 * saved.
 */
using System;
using Ill = Dordenor.Modules.Mobile.Logging;
using ABS = VellaTix.Sdk.Abstractions;
using Android.Content;
using Android.Views;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Droid.Utils;
using Xamarin.Forms;
using Android.Content.PM;
using Android.Runtime;
using VellaTix.Sdk.Abstractions.Helpers;
using Xamarin.Essentials;
using Android.Graphics;
using Android.Provider;
using Android.OS;
using AndroidX.Core.View;
using AndroidX.Core.Content;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    public class DroidScreenService : IScreenService
    {
        /// <summary>
        /// Holds the decor view flags from before fullscreen. They are only read back on versions
        /// before API 30.
        /// </summary>
        private StatusBarVisibility defaultUiVisibility;
        public event EventHandler<PageOrientationEventArgs> OnOrientationChanged;

        private Android.App.Activity Activity => Xamarin.Essentials.Platform.CurrentActivity;

        public Abstractions.Definitions.PageOrientation CurrentPageOrientation { get; set; }

        public bool HasSoftwareNavigationButtons => SoftwareButtonsUtil.HasSoftwareNavigationButtons;

        public bool HasTranslucentNavigationButtons
        {
            get
            {
                // This reads the theme's windowTranslucentNavigation attribute and treats it as
                // false when the attribute is absent.
                Android.Content.Res.TypedArray values = Activity.Theme.ObtainStyledAttributes(
                    new[]
                    {
                        Android.Resource.Attribute.WindowTranslucentNavigation
                    });
                bool isTranslucent = values.GetBoolean(0, false);
                // The TypedArray has to be recycled after use, so the value is read into a local
                // first.
                values.Recycle();
                return isTranslucent && this.HasSoftwareNavigationButtons;
            }
        }

        /// <summary>
        /// This is true only when the system auto-rotate setting is exactly 1. A missing setting
        /// counts as 0, which means disabled.
        /// </summary>
        public bool IsAutoRotationEnabled => Android.Provider.Settings.System.GetInt(Xamarin.Essentials.Platform.CurrentActivity.ContentResolver, Settings.System.AccelerometerRotation, 0) == 1;

        public void KeepScreenOn(bool value)
        {
            Device.BeginInvokeOnMainThread(() => {
                // The attributes are changed on a copy. Assigning them back to the window is what
                // applies the flag change.
                var attr = Activity.Window.Attributes;
                if (value)
                {
                    attr.Flags |= WindowManagerFlags.KeepScreenOn;
                    Activity.Window.Attributes = attr;
                }
                else
                {
                    attr.Flags &= ~WindowManagerFlags.KeepScreenOn;
                    Activity.Window.Attributes = attr;
                }
            });
        }

        public void SetOrientationPortrait()
        {
            Device.BeginInvokeOnMainThread(() => {
                Activity.RequestedOrientation = ScreenOrientation.Portrait;
                // The orientation is recorded inside the posted action, so a caller that reads it
                // right after this call may still see the old value.
                CurrentPageOrientation = ABS.Definitions.PageOrientation.Portrait;
            });
        }

        public void SetOrientationSensor()
        {
            // With auto-rotate off the request is dropped entirely, and the current fixed
            // orientation stays in place.
            if (!IsAutoRotationEnabled)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(() => {
                Activity.RequestedOrientation = ScreenOrientation.Sensor;
            });
        }

        public void SetOrientationSensorLandscape()
        {
            Device.BeginInvokeOnMainThread(() => {
                Activity.RequestedOrientation = ScreenOrientation.SensorLandscape;
                CurrentPageOrientation = ABS.Definitions.PageOrientation.Landscape;
            });
        }

        public void InvokeOnOrientationChange(object sender, PageOrientationEventArgs eventArgs)
        {
            Device.BeginInvokeOnMainThread(() => {
                // Handlers run before CurrentPageOrientation is updated, so during the event the
                // property still holds the previous orientation.
                OnOrientationChanged?.Invoke(sender, eventArgs);
                this.CurrentPageOrientation = eventArgs.Orientation;
            });
        }

        public void EnterFullscreenMode()
        {
            // This is captured before the posted action runs. A second enter without a revert
            // between them would save the fullscreen flags as the default.
            this.defaultUiVisibility = Activity.Window.DecorView.SystemUiVisibility;

            MainThread.BeginInvokeOnMainThread(() =>
            {
                // API 30 and above hides the bars through the insets controller, and drawing
                // behind them is enabled first. Older versions use immersive-sticky system UI
                // flags.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.R)
                {
                    WindowCompat.SetDecorFitsSystemWindows(Activity.Window, false);
                    var controller = Xamarin.Essentials.Platform.CurrentActivity?.Window?.InsetsController;
                    controller?.Hide(WindowInsetsCompat.Type.SystemBars());
                    controller?.Hide(WindowInsetsCompat.Type.NavigationBars());
                    controller?.Hide(WindowInsetsCompat.Type.StatusBars());
                }
                else
                {
                    Activity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)(SystemUiFlags.LayoutStable |
                                                                                         SystemUiFlags.LayoutHideNavigation |
                                                                                         SystemUiFlags.LayoutFullscreen |
                                                                                         SystemUiFlags.HideNavigation |
                                                                                         SystemUiFlags.Fullscreen |
                                                                                         SystemUiFlags.ImmersiveSticky);
                }
            });
        }

        public void RevertDefaultUiVisibility()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.R)
                {
                    // This restores normal inset fitting and shows the bars again. It does not use
                    // the saved flags on this path.
                    WindowCompat.SetDecorFitsSystemWindows(Activity.Window, true);
                    var controller = Xamarin.Essentials.Platform.CurrentActivity?.Window?.InsetsController;
                    controller?.Show(WindowInsetsCompat.Type.SystemBars());
                    controller?.Show(WindowInsetsCompat.Type.NavigationBars());
                    controller?.Show(WindowInsetsCompat.Type.StatusBars());
                }
                else
                {
                    Activity.Window.DecorView.SystemUiVisibility = this.defaultUiVisibility;
                }
            });
        }

        public ABS.Definitions.PageOrientation GetOrientation()
        {
            // The rotation is read from the default display rather than from the activity's
            // requested orientation.
            var device = Android.App.Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>().DefaultDisplay;
            SurfaceOrientation rot = device.Rotation;
            // Rotations of 90 and 270 degrees map to Landscape, while 0 and 180 map to Portrait. A
            // phone turned sideways with Rotation90 reports Landscape.
            return (rot == SurfaceOrientation.Rotation90 || rot == SurfaceOrientation.Rotation270) ? ABS.Definitions.PageOrientation.Landscape : ABS.Definitions.PageOrientation.Portrait;
        }

        public ABS.Definitions.WindowInsests GetSafeAreaInsets()
        {
            var insets = new ABS.Definitions.WindowInsests();
            // Below API 28 the insets object is returned unchanged.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
            {
                var rootWindowsInsets = Activity?.Window?.DecorView?.RootWindowInsets;
                var displayCutout = rootWindowsInsets?.DisplayCutout;
                if (displayCutout != null)
                {
                    // Pixels are divided by screen density to give density-independent units. For
                    // example, a 96 px top cutout at density 3.0 gives a Top of 32.
                    insets.Bottom = displayCutout.SafeInsetBottom / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                    insets.Top = displayCutout.SafeInsetTop / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                    insets.Right = displayCutout.SafeInsetRight / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                    insets.Left = displayCutout.SafeInsetLeft / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
                else if (rootWindowsInsets?.HasStableInsets == true)
                {
                    insets.Bottom = rootWindowsInsets.StableInsetBottom / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                    insets.Top = rootWindowsInsets.StableInsetTop / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                    insets.Right = rootWindowsInsets.StableInsetRight / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                    insets.Left = rootWindowsInsets.StableInsetLeft / Android.App.Application.Context.Resources.DisplayMetrics.Density;
                }
            }
            return insets;
        }
    }
}
