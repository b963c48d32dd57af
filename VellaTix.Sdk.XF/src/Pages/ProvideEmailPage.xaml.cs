using System.Collections.Generic;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class ProvideEmailPage : BaseContentPage
	{
		private double additionalBottomSpaceHeight = 0.0;

		public ProvideEmailPage(IDictionary<string, string> additionalData) : this()
		{
			// The sign-in's data, sent again with the e-mail.
			((ProvideEmailController)BindingContext).SetParameter(additionalData);
		}

		public ProvideEmailPage()
		{
			InitializeComponent();

			AnalyticsPageName = "Provide email screen";

			// XAML bindings resolve Model and commands from this controller.
			BindingContext = GetDependency<ProvideEmailController>();
		}

		private void Entry_Focused(object sender, FocusEventArgs e)
		{
			if (Device.RuntimePlatform.Equals("Android"))
			{
				// On Android, room below the field keeps it above the keyboard; measured on first focus.
				if (additionalBottomSpaceHeight <= 0.0)
				{
					additionalBottomSpaceHeight = Height / 2;
				}

				AdditionalSpace.HeightRequest = additionalBottomSpaceHeight;
			}
		}

		private void Entry_Unfocused(object sender, FocusEventArgs e)
		{
			if (Device.RuntimePlatform.Equals("Android"))
			{
				// On Android, collapse the keyboard spacer once the field loses focus so the page
				// scrolls normally again.
				AdditionalSpace.HeightRequest = 0.0;
			}
		}
	}
}
