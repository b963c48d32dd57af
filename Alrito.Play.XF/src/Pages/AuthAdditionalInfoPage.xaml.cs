/*
 * Code-behind for a page that gathers extra sign-in details. It resolves a controller, hands it
 * the incoming data dictionary, and chains two entry fields: finishing the first moves focus to
 * the second, and finishing the second either runs the controller's auth command or dismisses the
 * keyboard.
 */
using System;
using System.Collections.Generic;
using Alrito.Play.XF.Controllers;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;

namespace Alrito.Play.XF.Pages
{
	public partial class AuthAdditionalInfoPage : BaseContentPage
	{
		#region Fields

		readonly AuthAdditionalInfoController controller;

		readonly IKeyboardService keyboardService;

		#endregion

		#region Constructors

		public AuthAdditionalInfoPage(IDictionary<string, string> additionalData)
		{
			InitializeComponent();

			AnalyticsPageName = "Auth additional info screen";
			BindingContext = GetDependency<AuthAdditionalInfoController>();
			controller = GetDependency<AuthAdditionalInfoController>();
			controller.SetParameter(additionalData);
			keyboardService = GetDependency<IKeyboardService>();
		}

		#endregion

		#region XAML Methods

		void MemberNumberEntry_Completed(object sender, EventArgs e)
		{
			MemberIDEntry.Focus();
		}

		void MemberIDEntry_Completed(object sender, EventArgs e)
		{
			// Runs authentication only when the command allows it; otherwise it just hides the
			// keyboard and leaves the form as it is.
			if (controller.AuthCommand.CanExecute(null))
			{
				controller.AuthCommand.Execute(null);
			}
            else
			{
				keyboardService.HideKeyboard();
			}
		}

		#endregion
	}
}
