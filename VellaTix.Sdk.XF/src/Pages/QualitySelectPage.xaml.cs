/*
 * Shows a popup listing the quality option names from the controller's model as radio buttons, and
 * passes the index of the checked option to the controller. The list is rebuilt each time the page
 * appears. Dispose detaches the handler once.
 */
using System.Linq;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;

namespace VellaTix.Sdk.XF.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QualitySelectPage : TalladexPopupPage
	{
		private bool disposed;
		private readonly QualitySelectController controller;

		public QualitySelectPage()
		{
			InitializeComponent();

			AnalyticsPageName = "Quality select screen";
			controller = this.GetDependency<QualitySelectController>();
			BindingContext = controller;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			CreateContent();
		}

		private void CreateContent()
		{
			// Names keep the order of OptionsList, so a checked index maps back to the same option
			// in the controller.
			QualityRadioGroup.ItemsSource = controller.Model.OptionsList.Select(s => s.Name).ToList();
			// Removing before adding keeps exactly one subscription, even though OnAppearing can
			// run many times.
			QualityRadioGroup.CheckedChanged -= QualityRadioGroup_CheckedChanged;
			QualityRadioGroup.CheckedChanged += QualityRadioGroup_CheckedChanged;
		}

		private void QualityRadioGroup_CheckedChanged(object sender, int e)
		{
			HandleCheckedChanged(sender as CustomRadioButton, e);
		}

		private void HandleCheckedChanged(CustomRadioButton customRadioButton, int checkedIndex)
		{
			// Skips events whose sender is not a CustomRadioButton, whose Id is -1, or whose index
			// is negative.
			if (customRadioButton == null || customRadioButton.Id == -1 || checkedIndex < 0)
			{
				return;
			}

			controller.HandleItemTap(checkedIndex);
		}

		protected override void Dispose(bool disposing)
		{
			// Later calls do nothing, so the handler is removed only once.
			if (disposed)
			{
				return;
			}

			disposed = true;

			if (disposing)
			{
				QualityRadioGroup.CheckedChanged -= QualityRadioGroup_CheckedChanged;
			}

			base.Dispose(disposing);
		}
	}
}
