using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Dordenor.Modules.Mobile.Infrastructure;
using Dordenor.Modules.Mobile.Logging;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using DeviceIdiom = Dordenor.Modules.Mobile.Data.DeviceIdiom;
using DevicePlatform = Dordenor.Modules.Mobile.Data.DevicePlatform;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// Keeps the page-key registry and creates pages. A page is registered under its class name
    /// without "Page" ("SettingsAndroidPage" as "SettingsAndroid") and, when the name ends with a
    /// platform (Android, Ios) and/or an orientation (Portrait, Landscape) that fit this device,
    /// also under the name without them ("Settings"). Portrait fits phones, Landscape tablets.
    /// Within one assembly the most specific fitting page wins a shared key; an assembly
    /// registered later (an app module after the SDK) replaces the keys it declares.
    /// </summary>
    public class PagesManager : IInternalPagesManager
    {
        private const string PageSuffix = "Page";
        private static readonly string[] Platforms = { "Android", "Ios" };
        private static readonly string[] Orientations = { "Portrait", "Landscape" };

        public Dictionary<string, Type> Pages { get; } = new Dictionary<string, Type>();

        public NavigationPage NavigationPage { get; private set; }

        public void RegisterPages(Assembly assembly)
        {
            var keys = new Dictionary<string, (Type Type, int Rank)>();
            var pageTypes = assembly.GetTypes()
                .Where(t => typeof(Page).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && t.Name.EndsWith(PageSuffix));

            foreach (var type in pageTypes)
            {
                var name = type.Name.Substring(0, type.Name.Length - PageSuffix.Length);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                var key = name;
                var hasSuffix = Orientations.Any(o => key.EndsWith(o) && key.Length > o.Length)
                                || Platforms.Any(p => key.EndsWith(p) && key.Length > p.Length);
                if (!hasSuffix)
                {
                    // A page with no platform/orientation in its name holds its name only until a
                    // more specific page that fits this device claims it ("PasswordChange" is
                    // PasswordChangeAndroidPage on Android, PasswordChangePage elsewhere).
                    if (!keys.ContainsKey(name))
                    {
                        keys[name] = (type, 0);
                    }

                    continue;
                }

                // The exact name of a specific page always maps to that page ("SettingsIosPortrait"
                // on any device).
                keys[name] = (type, int.MaxValue);

                var rank = 0;
                var orientation = Orientations.FirstOrDefault(o => key.EndsWith(o) && key.Length > o.Length);
                if (orientation != null)
                {
                    if (orientation != DeviceOrientationName)
                    {
                        continue;
                    }

                    key = key.Substring(0, key.Length - orientation.Length);
                    rank += 1;
                }

                var platform = Platforms.FirstOrDefault(p => key.EndsWith(p) && key.Length > p.Length);
                if (platform != null)
                {
                    if (platform != DevicePlatformName)
                    {
                        continue;
                    }

                    key = key.Substring(0, key.Length - platform.Length);
                    rank += 2;
                }

                if (key != name && (!keys.TryGetValue(key, out var current) || current.Rank < rank))
                {
                    keys[key] = (type, rank);
                }
            }

            lock (Pages)
            {
                foreach (var pair in keys)
                {
                    Pages[pair.Key] = pair.Value.Type;
                }
            }
        }

        public Task<Page> GetInstanceAsync(Type type) => GetInstanceAsync(type, null);

        public Task<Page> GetInstanceAsync<T>() where T : Page => GetInstanceAsync(typeof(T), null);

        public Task<Page> GetInstanceAsync<T>(object parameter) where T : Page => GetInstanceAsync(typeof(T), parameter);

        /// <summary>
        /// Pages are built on the UI thread. A constructor taking the parameter is preferred;
        /// otherwise the page is built without it and the parameter goes to its controller.
        /// </summary>
        public Task<Page> GetInstanceAsync(Type type, object parameter)
        {
            CheckPagesConfiguration(type);

            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                var page = CreatePage(type, parameter, out var parameterPassed);

                if (page is ICacheablePage cacheablePage)
                {
                    cacheablePage.PageKey = KeyOf(type);
                    cacheablePage.PageParameter = parameter;
                }

                if (!parameterPassed && parameter != null && page is IContentPage contentPage)
                {
                    contentPage.PageActions?.SetNavigationParameter(parameter);
                }

                return page;
            });
        }

        /// <summary>
        /// The shortest key a type is registered under ("Settings" before "SettingsAndroid").
        /// </summary>
        public string KeyOf(Type type)
        {
            lock (Pages)
            {
                return Pages.Where(p => p.Value == type).Select(p => p.Key).OrderBy(k => k.Length).FirstOrDefault() ?? type.Name;
            }
        }

        public void CheckNavigationPage()
        {
            if (NavigationPage == null && Application.Current?.MainPage is NavigationPage navigationPage)
            {
                NavigationPage = navigationPage;
            }

            Contract.Requires<InvalidOperationException>(NavigationPage != null, "Navigation page is not set up; navigate to a page first");
        }

        public void CheckPagesConfiguration(Type type)
        {
            Contract.Requires<ArgumentException>(type != null && typeof(Page).IsAssignableFrom(type), $"{type?.Name} is not a page");
        }

        /// <summary>
        /// Cached pages are kept; a tabbed page releases its tabs too.
        /// </summary>
        public void DisposePage(Page page)
        {
            if (page == null || page is ICacheablePage { IsCached: true })
            {
                return;
            }

            if (page is TabbedPage tabbedPage)
            {
                foreach (var child in tabbedPage.Children.ToList())
                {
                    DisposePage(child);
                }
            }

            (page as IDisposable)?.Dispose();
        }

        public void SetupNavigation(NavigationPage navigationPage)
        {
            NavigationPage = navigationPage;
        }

        private static string DevicePlatformName =>
            DeviceConfiguration.DevicePlatform == DevicePlatform.Android ? "Android" : "Ios";

        private static string DeviceOrientationName =>
            DeviceConfiguration.DeviceIdiom == DeviceIdiom.Tablet ? "Landscape" : "Portrait";

        private static Page CreatePage(Type type, object parameter, out bool parameterPassed)
        {
            var constructors = type.GetConstructors();
            parameterPassed = false;

            if (parameter != null)
            {
                // The most specific of the constructors that take the parameter, as C# would choose
                // (a page taking its model before one taking any object).
                var withParameter = constructors.Where(c =>
                {
                    var parameters = c.GetParameters();
                    return parameters.Length > 0 && parameters[0].ParameterType.IsInstanceOfType(parameter) && parameters.Skip(1).All(p => p.IsOptional);
                }).OrderBy(c => c.GetParameters()[0].ParameterType == typeof(object)).FirstOrDefault();

                if (withParameter != null)
                {
                    parameterPassed = true;
                    return Invoke(withParameter, parameter);
                }
            }

            var constructor = constructors.FirstOrDefault(c => c.GetParameters().Length == 0)
                ?? constructors.FirstOrDefault(c => c.GetParameters().Length == 1 && (c.GetParameters()[0].IsOptional || !c.GetParameters()[0].ParameterType.IsValueType))
                ?? constructors.FirstOrDefault(c => c.GetParameters().All(p => p.IsOptional));

            Contract.Requires<MissingMethodException>(constructor != null, $"{type.Name} has no constructor the navigation can call");

            return Invoke(constructor, null);
        }

        private static Page Invoke(ConstructorInfo constructor, object firstArgument)
        {
            var parameters = constructor.GetParameters();
            var arguments = parameters.Select((p, i) =>
                i == 0 && firstArgument != null ? firstArgument : p.IsOptional ? p.DefaultValue : null).ToArray();

            try
            {
                return (Page)constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
