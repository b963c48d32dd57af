/*
 * Shows a page bound to a WebPageController obtained through GetDependency and given the passed
 * page model.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using System.CodeDom.Compiler;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class WebIosPage : BaseContentPage
	{
		public WebIosPage(WebPageModel webPageModel)
		{
			InitializeComponent();
			var controller = GetDependency<WebPageController>();
			// This runs before BindingContext is assigned, so bindings first evaluate against a
			// controller that already has its model.
			controller.SetParameter(webPageModel);
			BindingContext = controller;
		}
	}
}
