/*
 * Grid cell that lays out its children only while its bound onboarding item is not disposed,
 * swallowing any exception the base layout throws.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class OnboardingCell : Grid
	{
		public OnboardingCell()
		{
			InitializeComponent();
		}

        protected override void LayoutChildren (double x, double y, double width, double height)
        {
            // Any other binding context, including null, still gets laid out.
            if (BindingContext is OnboardingItemModel model && model.IsOnboardingDisposed)
                return;

            try
            {
                base.LayoutChildren(x, y, width, height);
            }
            catch
            {
                // ignored
            }
        }
	}
}
