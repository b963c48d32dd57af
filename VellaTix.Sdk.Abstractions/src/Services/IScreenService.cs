/*
 * Screen and window control. It exposes navigation-button and auto-rotation flags, orientation
 * modes and an orientation-change event, keep-screen-on, fullscreen entry and revert, and
 * safe-area insets.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Helpers;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IScreenService
	{
		bool HasSoftwareNavigationButtons { get; }

		bool HasTranslucentNavigationButtons { get; }

		bool IsAutoRotationEnabled { get; }

		event EventHandler<PageOrientationEventArgs> OnOrientationChanged;

		void KeepScreenOn(bool value);

		void SetOrientationPortrait();

		void SetOrientationSensor();

		void SetOrientationSensorLandscape();

		void InvokeOnOrientationChange(object sender, PageOrientationEventArgs eventArgs);

		void EnterFullscreenMode();

		void RevertDefaultUiVisibility();

		PageOrientation GetOrientation();

		/// <summary>
		/// CurrentPageOrientation is settable, while GetOrientation is a separate query, and the
		/// interface itself does not tie the two together.
		/// </summary>
		PageOrientation CurrentPageOrientation { get; set; }

		WindowInsests GetSafeAreaInsets();
	}
}
