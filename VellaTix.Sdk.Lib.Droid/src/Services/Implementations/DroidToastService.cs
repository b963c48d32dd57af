/*
 * Shows Android toasts from any thread by posting each one to the main thread. The fixed-length
 * overloads replace the shared toast field. The millisecond overload keeps its own toast visible
 * by re-showing it on each one-second tick until a countdown cancels it.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using Xamarin.Essentials;
using ToastLength = Android.Widget.ToastLength;
using SdkToastLength = VellaTix.Sdk.Abstractions.Data.ToastLength;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
	public class DroidToastService : IToastService
	{
		/// <summary>
		/// Holds the most recently created fixed-length toast and is written only inside
		/// main-thread callbacks.
		/// </summary>
		private Toast toast;

		public DroidToastService()
        {
			MainThread.BeginInvokeOnMainThread(() =>
			{
				toast = Toast.MakeText(Application.Context, string.Empty, ToastLength.Short);
			});
		}

		public void ShowToast(string message)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				toast = Toast.MakeText(Application.Context, message, ToastLength.Short);
				toast.Show();
			});
		}

		public void ShowToast(string message, SdkToastLength toastLength)
		{
			// The SDK length is mapped before posting, so an unknown value throws on the caller's
			// thread.
			var length = toastLength switch
			{
				SdkToastLength.Short => ToastLength.Short,
				SdkToastLength.Long => ToastLength.Long,
				_ => throw new ArgumentException("ERROR: Incorrect toast length")
			};

			MainThread.BeginInvokeOnMainThread(() =>
			{
				toast = Toast.MakeText(Application.Context, message, length);
				toast.Show();
			});
		}

		public void ShowToast(string message, int durationMs)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				var toast = Toast.MakeText(Application.Context, message, ToastLength.Long);
				// Example: 3500 ms with a 1000 ms interval re-shows the toast on each tick and
				// cancels it when the countdown finishes after 3.5 s.
				var countDownTimer = new ToastCountDownTimer(toast, durationMs, 1000);

				toast.Show();
				countDownTimer.Start();
			});
		}

		/// <summary>
		/// Countdown that calls Show on every tick and Cancel when finished, tying the toast's
		/// lifetime to the countdown length.
		/// </summary>
		private class ToastCountDownTimer : CountDownTimer
		{
			private readonly Toast toastToShow;

			public ToastCountDownTimer(Toast toastToShow, long millisInFuture, long countDownInterval) : base(millisInFuture, countDownInterval)
			{
				this.toastToShow = toastToShow;
			}

			public override void OnFinish()
			{
				toastToShow.Cancel();
			}

			public override void OnTick(long millisUntilFinished)
			{
				toastToShow.Show();
			}
		}
	}
}
