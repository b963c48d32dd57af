/*
 * Drives the Forms alert service on a started device harness: the alert is requested on the UI
 * loop, its dialog is found by the message text, a button is clicked, and the test checks which
 * callback ran and that the dialog closed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using VellaTix.Sdk.Lib.Droid.Services.Implementations;
using VellaTix.Sdk.XF.Droid.Services.Implementations;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.Droid
{
    /// <summary>
    /// The Forms alert service shows its alert as a dialog over the AppCompat activity; each
    /// button runs its own action.
    /// </summary>
    [Collection("Android device")]
    public class DroidXfAlertServiceTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        public DroidXfAlertServiceTests()
        {
            // Runs before each test, because xUnit builds a new instance per test.
            AndroidDevice.Start(formsApplication: false);
        }

        [Fact]
        public async Task AlertDialogButtonsRunTheirActions()
        {
            var service = new DroidAlertService(new DroidAlertDialogProvider(), new DroidToastService(), null);
            // Gives Xamarin.Essentials an AppCompat activity before any alert is requested.
            Xamarin.Essentials.Platform.Init(new AppCompatActivity(), null);

            // The alert passes "No" then "Yes" and the kept action then the deleted action, so the
            // expected pairs show that the third and fourth arguments go with the first and second
            // actions, in that order.
            foreach (var (tap, expected) in new[] { ("Yes", "deleted"), ("No", "kept") })
            {
                // Reset each round so a value left from the previous round cannot satisfy the
                // assert.
                string outcome = null;
                var alert = UiLoop.Main.InvokeAsync(() => service.DisplayAlertAsync("Delete", "Delete the recording?", "No", "Yes", () => outcome = "kept", () => outcome = "deleted"));
                UiLoop.Main.WaitForIdle(Timeout);
                var dialog = Dialog.Showing.Single(d => Views(d.Window.DecorView).OfType<TextView>().Any(t => t.Text == "Delete the recording?"));
                UiLoop.Main.Invoke(() => Views(dialog.Window.DecorView).OfType<Button>().Single(b => b.Text == tap).PerformClick());
                await alert.WaitAsync(Timeout);
                UiLoop.Main.WaitForIdle(Timeout);

                Assert.Equal(expected, outcome);
                // The button press must also dismiss the dialog.
                Assert.False(dialog.IsShowing);
            }
        }

        static View[] Views(View view)
        {
            if (view is not ViewGroup group)
                return new[] { view };
            return new[] { view }.Concat(Enumerable.Range(0, group.ChildCount).SelectMany(i => Views(group.GetChildAt(i)))).ToArray();
        }
    }
}
