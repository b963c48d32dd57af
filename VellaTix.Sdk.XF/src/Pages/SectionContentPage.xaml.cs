/*
 * Sets up the section content page, where only the carousel-data constructor loads the XAML and
 * binds a view model holding that data.
 */
using System.Runtime.CompilerServices;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using DataTemplateSelector = Xamarin.Forms.DataTemplateSelector;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class SectionContentPage
	{
		public SectionContentPage(object obj) : this()
		{
		}

		public SectionContentPage()
		{
		}

		public SectionContentPage(ListOfListsCarouselLiveData navigationModel)
		{
			this.InitializeComponent();
			
			AnalyticsPageName = "Section content screen";

			// The view model gets the navigation model before it becomes the binding context, so
			// the bindings attach to an instance that already has its parameter.
			var vm = GetDependency<SectionContentViewModel>();
			vm.SetParameter(navigationModel);
			BindingContext = vm;
			
			// Lets content extend under iOS safe-area regions instead of being inset.
			On<iOS>().SetUseSafeArea(false);
		}
	}
}
