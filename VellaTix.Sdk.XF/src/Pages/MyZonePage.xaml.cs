/*
 * A page that takes its controller from the dependency lookup, binds its view to it and sets a
 * font-glyph icon. It scrolls back to the top on request and releases its subscription at most
 * once on disposal.
 */
using System;
using System.Reactive.Linq;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyZonePage : BaseContentPage, IScrollContentToTop
    {
        #region Fields

        #region Dependencies

        private readonly MyZoneController controller;

        #endregion

        private IDisposable bannersItemWidthSubscription;
        private bool disposed;

        #endregion

        public MyZonePage()
        {
            InitializeComponent();

            AnalyticsPageName = "My zone screen";

            controller = this.GetDependency<MyZoneController>();
            // XAML bindings on this page resolve against the controller's members.
            BindingContext = controller;
            IconImageSource =
                (ImageSource)this.GetFontImageSource("FontIconBook", 24);
        }

        public void ScrollContentToTop()
        {
            // Keeps the current horizontal offset and animates only the vertical offset to zero.
            // The task is not awaited, so the call returns before scrolling finishes.
            ScrollView.ScrollToAsync(ScrollView.ScrollX, 0, true);
        }

        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose call returns here, so the cleanup below and the base call run at
            // most once.
            if (disposed)
            {
                return;
            }

            disposed = true;

            // The subscription is released only when disposing is true.
            if (disposing)
            {
                bannersItemWidthSubscription?.Dispose();
                bannersItemWidthSubscription = null;
            }
            base.Dispose(disposing);
        }
    }
}
