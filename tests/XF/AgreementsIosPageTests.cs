/*
 * Builds the iOS agreements page on the shared player app's UI loop, gives its controller a single
 * agreement, and checks that the page's list draws it as one Grid row holding a Label with the
 * agreement's text. The converter resource is added before the page is constructed, and the
 * assertions run only after the loop goes idle.
 */
using System;
using System.Linq;
using Tests.Player;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Converters;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.XF
{
    /// <summary>
    /// The iOS agreements page, built in the running app (the player tests' app; the page's iOS-only
    /// converter is added to its resources, as an iOS app's would hold it).
    /// </summary>
    [Collection("Player")]
    public class AgreementsIosPageTests
    {
        /// <summary>
        /// The PlayerApp fixture is taken so that the collection's running app exists while the
        /// test runs; the constructor keeps nothing from it.
        /// </summary>
        public AgreementsIosPageTests(PlayerApp app)
        {
        }

        [Fact]
        public void EachAgreementIsDrawnByTheRowTemplateWithItsText()
        {
            StackLayout list = null;
            UiLoop.Main.Invoke(() =>
            {
                // The key is set on Application.Current's resources before the page is created, so
                // it is already present when the page is built.
                Application.Current.Resources["VisibleOniOSTabletFromSettingsConverter"] = new VisibleOniOSTabletFromSettingsConverter();
                var page = new AgreementsIosPage();
                ((AgreementsController)page.BindingContext).Model.AgreementsList = new ThreadSafeObservableCollection<AgreementModel>
                {
                    new AgreementModel(new AgreementResult { DefinitionText = "I accept the terms of use." })
                };
                // The path is page content stack, then its fourth child (a Frame), then its
                // ScrollView, then the inner StackLayout; any change to the page's layout order
                // breaks these casts.
                list = (StackLayout)((ScrollView)((Frame)((StackLayout)page.Content).Children[3]).Content).Content;
            });
            // The wait gives the UI loop up to two seconds to build rows from the bound collection
            // before the list's children are read.
            UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(2));

            var row = Assert.IsType<Grid>(Assert.Single(list.Children));
            Assert.Contains(row.Children.OfType<Label>(), l => l.Text == "I accept the terms of use.");
        }
    }
}
