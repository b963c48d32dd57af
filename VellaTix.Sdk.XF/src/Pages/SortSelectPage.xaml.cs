/*
 * Shows a popup that lets the user pick one sort option from a model. The constructor resolves a
 * controller, hands it the model and binds to it. Each time the page appears it lists the option
 * names in a radio group and hooks the change handler, which passes the checked index to the
 * controller. Disposal unhooks that handler.
 */
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SortSelectPage : TalladexPopupPage
    {
        private bool disposed;
        private readonly SortSelectController controller;

        public SortSelectPage(SortSelectModel model)
        {
            InitializeComponent();

            AnalyticsPageName = "Sort selection screen";
            controller = this.GetDependency<SortSelectController>();
            controller.SetParameter(model);
            BindingContext = controller;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            CreateContent();
        }

        private void CreateContent()
        {
            SortRadioGroup.ItemsSource = controller.Model.OptionsList.Select(s => s.Name).ToList();
            // Detaching first keeps repeated appearances from subscribing twice, which would
            // select each option twice per change.
            SortRadioGroup.CheckedChanged -= SortRadioGroup_CheckedChanged;
            SortRadioGroup.CheckedChanged += SortRadioGroup_CheckedChanged;
        }

        private void SortRadioGroup_CheckedChanged(object? sender, int e)
        {
            HandleCheckedChanged(sender as CustomRadioButton, e);
        }

        private void HandleCheckedChanged(CustomRadioButton? customRadioButton, int checkedIndex)
        {
            // The index matches the position in OptionsList because the names were built from it
            // in the same order, so checking the third name selects option 2.
            if (customRadioButton == null || customRadioButton.Id == -1 || checkedIndex < 0) return;
            controller.SelectFilterOption(checkedIndex);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes later Dispose calls do nothing.
            if (disposed) return;
            disposed = true;
            if (disposing)
            {
                SortRadioGroup.CheckedChanged -= SortRadioGroup_CheckedChanged;
            }

            base.Dispose(disposing);
        }
    }
}
