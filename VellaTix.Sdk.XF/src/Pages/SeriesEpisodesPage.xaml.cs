/*
 * Shows a series' episode list. The constructor builds the XAML UI, sets the analytics page name,
 * resolves a controller, hands it the navigation model and binds the page to it. A label handler
 * hides a custom label whenever its text changes and shows it again on a later main-thread pass.
 */
using System;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeriesEpisodesPage : BaseContentPage
    {
        #region Fields

        private readonly SeriesEpisodesController controller;
        #endregion

        #region Constructor

        public SeriesEpisodesPage(ShowMoreEpisodeNavigationModel showMoreNavigationModel)
        {
            InitializeComponent();

            AnalyticsPageName = "Series episode screen";

            controller = GetDependency<SeriesEpisodesController>();
            // The model is set before the binding context, so bindings first read a controller
            // that already holds it.
            controller.SetParameter(showMoreNavigationModel);
            BindingContext = controller;
        }

        void CustomLabel_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to any other property leave the label alone.
            if (e.PropertyName == Label.TextProperty.PropertyName)
            {
                CustomLabel label = sender as CustomLabel;
                if (label != null)
                {
                    label.IsVisible = false;

                    // The queued action runs after this handler returns, so the label is shown
                    // again only once the text change has been processed.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (label != null)
                        {
                            label.IsVisible = true;                            
                        }
                    });
                }
            }
        }
        #endregion
    }
}
