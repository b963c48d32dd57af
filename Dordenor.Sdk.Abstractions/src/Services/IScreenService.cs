/*
 * Controls screen behavior: keeping the screen on, setting portrait or sensor orientations,
 * entering fullscreen and reverting UI visibility. It also reports navigation-button and
 * auto-rotation traits and the current orientation.
 */
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Abstractions.Helpers;
using System;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IScreenService
    {
        bool HasSoftwareNavigationButtons { get; }
        bool HasTranslucentNavigationButtons { get; }
        bool IsAutoRotationEnabled { get; }

        void KeepScreenOn(bool value);

        void SetOrientationPortrait();

        void SetOrientationSensor();

        void SetOrientationSensorLandscape();

#pragma warning disable CA1003 // Użyj wystąpień EventHandler
        /// <summary>
        /// InvokeOnOrientationChange takes the same sender and PageOrientationEventArgs that this
        /// event carries.
        /// </summary>
        event EventHandler<PageOrientationEventArgs> OnOrientationChanged;

        void InvokeOnOrientationChange(object sender, PageOrientationEventArgs eventArgs);
#pragma warning restore CA1003 // Użyj wystąpień EventHandler

        void EnterFullscreenMode();

        void RevertDefaultUiVisibility();

        PageOrientation GetOrientation();
    }
}
