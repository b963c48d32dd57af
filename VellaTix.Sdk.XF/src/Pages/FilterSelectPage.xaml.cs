/*
 * Shows a filter model's options as a radio group and forwards the checked index to a controller
 * taken from the page's dependencies. The constructor hands the model to the controller and makes
 * the controller the binding context. Each appearance refills the group from the controller's
 * model, and a valid check change goes to HandleItemTap. Dispose detaches the handler.
 */
using System.Linq;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class FilterSelectPage
    {
        #region World

        private bool disposed;

        private readonly FilterSelectController controller;

        public FilterSelectPage(FilterSelectModel model)
        {
            InitializeComponent();

            AnalyticsPageName = "Filter select screen";
            Title = model.Title;

            controller = this.GetDependency<FilterSelectController>();
            // The model is set before the controller becomes the binding context, so bindings find
            // it already in place.
            controller.SetParameter(model);
            BindingContext = controller;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            CreateContent();
        }

        /// <summary>
        /// Runs on every OnAppearing, so a page shown again rebuilds ItemsSource; the CheckedChanged
        /// handler is removed before being added, so a single subscription exists for Dispose to remove.
        /// </summary>
        private void CreateContent()
        {
            // Items are option names in list order, so a checked index matches the option's
            // position in OptionsList.
            FilterRadioGroup.ItemsSource = controller.Model.OptionsList.Select(s => s.Name).ToList();
            FilterRadioGroup.CheckedChanged -= SortRadioGroup_CheckedChanged;
            FilterRadioGroup.CheckedChanged += SortRadioGroup_CheckedChanged;
        }

        private void SortRadioGroup_CheckedChanged(object sender, int e)
        {
            HandleCheckedChanged(sender as CustomRadioButton, e);
        }

        private void HandleCheckedChanged(CustomRadioButton customRadioButton, int checkedIndex)
        {
            // Ignores a sender that is not a CustomRadioButton, a button whose Id is -1, or a
            // negative index.
            if (customRadioButton is null || customRadioButton.Id == -1 || checkedIndex < 0) return;

            controller.HandleItemTap(checkedIndex);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes later Dispose calls no-ops, including the call to base.Dispose.
            if (disposed) return;
            disposed = true;

            if (disposing)
            {
                FilterRadioGroup.CheckedChanged -= SortRadioGroup_CheckedChanged;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
