/*
 * Lists the configured languages as a radio group and mirrors the checked option into the model's
 * IsSelected flags. Each check clears the first language already marked selected, then marks the
 * one at the checked index.
 */
using System.Linq;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageChangePage : TalladexModalPage
    {
        private readonly LanguageChangeController languageChangeController;

        public LanguageChangePage()
        {
            languageChangeController = this.GetDependency<LanguageChangeController>();
            // Set before InitializeComponent so that bindings declared in the XAML resolve against
            // the controller.
            BindingContext = languageChangeController;
            InitializeComponent();
            AnalyticsPageName = "Language change screen";
            CreateContent();
        }

        private void CreateContent()
        {
            // With no language configuration, the group stays empty and no handler is attached.
            if (languageChangeController.Model.TalladexLanguageConfiguration == null)
            {
                return;
            }

            var names = languageChangeController.Model.LanguagesList.Select(s => s.Name).ToList();

            RadioGroup.ItemsSource = names;
            RadioGroup.CheckedChanged += RadioGroup_CheckedChanged;
        }

        private void RadioGroup_CheckedChanged(object sender, int e)
        {
            if (sender is not CustomRadioButton checkedRadioButton || checkedRadioButton.Id == -1)
            {
                return;
            }

            var previousChecked = languageChangeController.Model.LanguagesList.FirstOrDefault(p => p.IsSelected);

            if (previousChecked != null)
            {
                previousChecked.IsSelected = false;
            }

            // The names keep LanguagesList order, so checking the third name selects
            // LanguagesList[2].
            languageChangeController.Model.LanguagesList[e].IsSelected = true;
        }
    }
}
