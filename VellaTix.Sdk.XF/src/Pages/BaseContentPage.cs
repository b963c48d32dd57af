/*
 * Links every content page to a ContentPageActions object that owns its dependency scope and
 * lifecycle handling. It also carries the fields the navigation and cache code read, such as
 * PageKey, PageParameter and IsCached. Equality over type, key and parameter is what lets the page
 * cache spot a page it already holds.
 */
using System;
using Autofac;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Base of the app's content pages: resolves its dependencies from the page's own scope
    /// (ContentPageActions) and hands appearing, disappearing, back presses and disposal to it.
    /// </summary>
    public class BaseContentPage : ContentPage, IContentPage, IPageExtension, ICacheablePage, IDisposable
    {
        /// <summary>
        /// Because this is a Lazy, only the wrapper is resolved at construction; the manager itself
        /// is built on first use of Value.
        /// </summary>
        protected readonly Lazy<IViewsConfigurationManager<IViewDefinition>> viewsConfigurationManager;

        public BaseContentPage()
        {
            // PageActions must exist before any GetDependency call, because dependencies are
            // resolved from its Scope.
            PageActions = new ContentPageActions(this);
            viewsConfigurationManager = GetDependency<Lazy<IViewsConfigurationManager<IViewDefinition>>>();
        }

        public bool IsModal { get; set; }
        public string AnalyticsPageName { get; set; }
        public ContentPageActions PageActions { get; set; }
        public bool AllowMultipleInstances { get; set; }
        public bool RemoveOtherPages { get; set; }
        public bool IsCached { get; set; }
        public string PageKey { get; set; }
        public object PageParameter { get; set; }

        protected T GetDependency<T>() => PageActions.Scope.Resolve<T>();

        /// <summary>
        /// An icon from the app's icon font; empty when the font or the glyph resource is missing.
        /// </summary>
        protected FontImageSource GetFontImageSource(string resourceKey, double size = 24, Color? color = null)
        {
            // Both the "IconFont" family and the glyph resource must exist. If either is missing,
            // the result is an empty source rather than an exception. The colour is applied only
            // when one is passed, so the default size is 24 with the source's default colour.
            if (!Application.Current.Resources.TryGetValue("IconFont", out var fontFamily) ||
                !Application.Current.Resources.TryGetValue(resourceKey, out var glyph))
            {
                return new FontImageSource();
            }

            var source = new FontImageSource { FontFamily = fontFamily.ToString(), Size = size, Glyph = glyph.ToString() };
            if (color.HasValue)
            {
                source.Color = color.Value;
            }
            return source;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The base handler runs first; the page actions then run asynchronously, and the
            // override returns before they finish.
            await PageActions.OnAppearingAsync();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            await PageActions.OnDisappearingAsync();
        }

        /// <summary>
        /// The base handler is passed as a delegate, so PageActions decides whether and when the
        /// default back behaviour runs.
        /// </summary>
        protected override bool OnBackButtonPressed() => PageActions.OnBackButtonPressed(base.OnBackButtonPressed);

        /// <summary>
        /// Two pages are equal when they have the same runtime type and PageKey and their
        /// parameters are equal by object.Equals; two pages of different types never match.
        /// </summary>
        public bool Equals(ICacheablePage other) =>
            other != null && GetType() == other.GetType() && PageKey == other.PageKey && Equals(PageParameter, other.PageParameter);

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            PageActions.DisposePage(disposing);
        }
    }
}
