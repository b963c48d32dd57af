/*
 * Each test starts an alert on the service, drains the UI loop so the dialog is showing, and then
 * finds that dialog in Dialog.Showing by the exact text of one of its TextViews. It presses a
 * button by its exact text on the UI loop and awaits the alert's task with a time limit. Views
 * flattens a dialog's view tree so that its TextViews, Buttons and EditTexts can be picked out.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Dordenor.Sdk.Abstractions.Helpers;
using Dordenor.Sdk.Lib.Droid.Services.Implementations;
using Plugin.CurrentActivity;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.Droid
{
    /// <summary>
    /// How the alert service shows its dialogs: one dialog per title and message at a time (a
    /// repeat is answered "no" at once), the buttons answer yes/no, an input alert takes the
    /// keyboard of its kind and returns what was typed.
    /// </summary>
    [Collection("Android device")]
    public class DroidAlertServiceTests
    {
        /// <summary>
        /// Bounds every wait on the UI loop and on an alert task, so a dialog that never closes
        /// fails the test instead of hanging it.
        /// </summary>
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test: an existing
        /// application context is kept, but the current activity is replaced with a new one.
        /// </summary>
        public DroidAlertServiceTests()
        {
            // The app's process: an application and its current activity.
            if (Application.Context == null)
                new Application();
            CrossCurrentActivity.Current.Activity = new Activity();
        }

        [Fact]
        public async Task RepeatOfAnOpenAlertIsAnsweredNoAndTheButtonsAnswer()
        {
            var service = new DroidAlertService();

            var first = service.DisplayAlertAsync("Update", "A new version is out", "Install", "Later");
            // Lets the loop go idle so the first dialog is already showing when the same title and
            // message are asked for again.
            UiLoop.Main.WaitForIdle(Timeout);
            var repeat = service.DisplayAlertAsync("Update", "A new version is out", "Install", "Later");

            // Checked before awaiting, which shows that the repeat was answered at once and did
            // not wait for the first dialog to close.
            Assert.True(repeat.IsCompleted);
            Assert.False(await repeat);
            Assert.Single(ShowingWith("A new version is out"));

            // The positive button "Install" completes the first alert with true.
            Tap(ShowingWith("A new version is out").Single(), "Install");
            Assert.True(await first.WaitAsync(Timeout));
            // Drains the dismissal before checking that no dialog with the message is left.
            UiLoop.Main.WaitForIdle(Timeout);
            Assert.Empty(ShowingWith("A new version is out"));

            // Once the first dialog has closed, the same title and message show a dialog again,
            // and the negative button "Later" answers false.
            var again = service.DisplayAlertAsync("Update", "A new version is out", "Install", "Later");
            UiLoop.Main.WaitForIdle(Timeout);
            Tap(ShowingWith("A new version is out").Single(), "Later");
            Assert.False(await again.WaitAsync(Timeout));
        }

        [Fact]
        public async Task InputAlertTakesItsKeyboardAndReturnsTheTypedText()
        {
            var service = new DroidAlertService();

            var input = service.DisplayInputAlertAsync("Parental PIN", "Enter your PIN", "OK", "Cancel", KeyboardType.NumericSecure, "PIN");
            UiLoop.Main.WaitForIdle(Timeout);

            var dialog = ShowingWith("Enter your PIN").Single();
            var edit = Views(dialog.Window.DecorView).OfType<EditText>().Single();
            // KeyboardType.NumericSecure is expected to give a numeric password field, ClassNumber
            // combined with NumberVariationPassword.
            Assert.Equal(InputTypes.ClassNumber | InputTypes.NumberVariationPassword, edit.InputType);
            // The view is changed on the UI loop, as Android views are only touched from the main
            // thread.
            UiLoop.Main.Invoke(() => edit.Text = "1234");
            Tap(dialog, "OK");

            var result = await input.WaitAsync(Timeout);
            Assert.True(result.IsOk);
            Assert.Equal("1234", result.InputValue);
        }

        /// <summary>
        /// Matching is exact, so a TextView holding more than the given text does not count; an
        /// array is returned so callers can check how many dialogs match.
        /// </summary>
        static Dialog[] ShowingWith(string text)
            => Dialog.Showing.Where(d => Views(d.Window.DecorView).OfType<TextView>().Any(t => t.Text == text)).ToArray();

        static void Tap(Dialog dialog, string buttonText)
        {
            // Single throws unless exactly one Button in the dialog has this text.
            var button = Views(dialog.Window.DecorView).OfType<Button>().Single(b => b.Text == buttonText);
            UiLoop.Main.Invoke(() => button.PerformClick());
        }

        /// <summary>
        /// Pre-order walk: the view first, then each child's subtree in child order, and a view
        /// that is not a ViewGroup yields only itself.
        /// </summary>
        static View[] Views(View view)
        {
            if (view is not ViewGroup group)
                return new[] { view };
            return new[] { view }.Concat(Enumerable.Range(0, group.ChildCount).SelectMany(i => Views(group.GetChildAt(i)))).ToArray();
        }
    }
}
