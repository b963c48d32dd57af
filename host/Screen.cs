// The host's screen and finger: renders what the app shows (the page in view, its popup or modal on
// top, the Android dialogs and snackbar) as numbered text, and acts on those numbers the way a
// finger and Android's renderers would (tap, type, back).
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Autofac;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using EditText = Android.Widget.EditText;
using PopupMenu = Android.Widget.PopupMenu;
using TextView = Android.Widget.TextView;
using Google.Android.Material.Snackbar;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using ListView = Xamarin.Forms.ListView;

namespace Host
{
    /// <summary>
    /// Renders the app's current screen as numbered text and acts on those numbers. Render rebuilds
    /// s_targets and s_webViews on the UI loop, and Execute, Script and Swipe read them, so a
    /// number means only what the last Render printed. The back, link, rotate and push commands
    /// don't depend on a render.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// One numbered thing on the screen. It holds what a tap or typed text does and its Android
        /// view when it can be swiped. A null member means that action isn't offered, and Execute
        /// reports this instead of calling it.
        /// </summary>
        sealed class Target
        {
            public Action Tap;
            public Action<string> Type;
            /// <summary>Why a text typed can't be taken (as a date picker's dialog takes only a day), or null.</summary>
            public Func<string, string> Refuse;
            /// <summary>
            /// The Android view that takes swipes. Only the numbers of the activity's layer lines
            /// set it, so no other number can be swiped.
            /// </summary>
            public AView View;
        }

        /// <summary>
        /// Targets of the last render, where index n-1 is number [n]. Each render replaces the
        /// whole list rather than changing it.
        /// </summary>
        static List<Target> s_targets = new List<Target>();

        // The web views on the last rendered screen, whose pages run the `script` command.
        static List<WebView> s_webViews = new List<WebView>();

        // The views made from item templates of collections, kept per collection as a renderer keeps its cells.
        static readonly ConditionalWeakTable<Element, Dictionary<object, View>> s_itemViews = new ConditionalWeakTable<Element, Dictionary<object, View>>();

        /// <summary>The screen as text; its numbers are what <see cref="Execute"/> acts on.</summary>
        public static string Render() => UiLoop.Main.Invoke(() =>
        {
            // A fresh Renderer per call, so numbering restarts at [1]. Its results replace the
            // stored ones only after Run finishes.
            var r = new Renderer();
            r.Run();
            s_targets = r.Targets;
            s_webViews = r.WebViews;
            return r.Text.ToString();
        });

        /// <summary>Runs `tap N`, `type N text` or `back` on the last rendered screen; returns an error or null.</summary>
        public static string Execute(string command)
        {
            // Splits into at most three parts, so "type 3 hello world" keeps "hello world" whole
            // as parts[2]. A null, empty or blank command does nothing and returns null.
            var parts = (command ?? "").Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return null;
            // Back closes what is on top in Android's order: an open popup menu first, else the
            // dialog shown last (cancelled, as the back key does), else the newest activity's own
            // back handling.
            if (parts[0] == "back")
            {
                UiLoop.Main.Invoke(() =>
                {
                    var dialog = Dialog.Showing.LastOrDefault();
                    if (PopupMenu.Current != null)
                        PopupMenu.Current.Dismiss();
                    else if (dialog != null)
                        dialog.Cancel();
                    else
                        Instrumentation.Activities.LastOrDefault()?.OnBackPressed();
                });
                return null;
            }
            // Joining the parts again rebuilds the text after "link". Runs of spaces inside the
            // URI are kept, because parts[2] holds the rest unsplit.
            if (parts[0] == "link" && parts.Length > 1)
            {
                // Android hands a VIEW intent with the link to the running activity (singleTask), as `am start -d` does.
                var link = string.Join(" ", parts.Skip(1));
                // The newest activity receives the intent.
                var activity = Instrumentation.Activities.LastOrDefault();
                new Instrumentation().CallActivityOnNewIntent(activity, new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(link)));
                return null;
            }
            // Rotation changes the activity's configuration, so it runs on the UI loop. It returns
            // the refusal text or null.
            if (parts[0] == "rotate")
                return UiLoop.Main.Invoke(Rotate);
            // The notification's title is the whole text after "push". A false result from opening
            // it is reported as having no subscription.
            if (parts[0] == "push" && parts.Length > 1)
                // A push arriving and the user tapping it.
                return OneSignalSDK.Xamarin.OneSignal.Default.OpenNotification(new OneSignalSDK.Xamarin.Core.Notification { title = string.Join(" ", parts.Skip(1)) }) ? null : "(no push subscription)";
            // "script Pay.Start a b" gives the call "Pay.Start" and the arguments ["a","b"]. The
            // rest is split again on spaces, so no argument can hold a space.
            if (parts[0] == "script" && parts.Length > 1)
                return Script(parts[1], parts.Length > 2 ? parts[2].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0]);
            // Any other command must be tap, type or swipe followed by a whole number. Otherwise
            // the list of commands is returned as the error.
            if ((parts[0] != "tap" && parts[0] != "type" && parts[0] != "swipe") || parts.Length < 2 || !int.TryParse(parts[1], out var n))
                return "commands: tap N | type N text | swipe N left|right|up|down | back | link URI | rotate | push TEXT | script NAME.METHOD [ARG...] | wait TEXT | quit";
            // A local copy, so the bounds check and the indexing use the same list even if a
            // render replaces s_targets meanwhile.
            var targets = s_targets;
            // Numbers are 1-based, as printed.
            if (n < 1 || n > targets.Count)
                return "no [" + n + "] on the screen";
            var target = targets[n - 1];
            // A swipe needs only the target's view, so it is handled before the tap and type
            // checks.
            if (parts[0] == "swipe")
                return target.View == null ? "[" + n + "] can't be swiped" : UiLoop.Main.Invoke(() => Swipe(target.View, parts.Length > 2 ? parts[2] : ""));
            // Tapping something that only takes text adds a hint. For example, tapping entry [4]
            // gives "[4] can't be tapped (type 4 text)".
            if (parts[0] == "tap" && target.Tap == null || parts[0] == "type" && target.Type == null)
                return "[" + n + "] can't be " + (parts[0] == "tap" ? "tapped" + (target.Type != null ? " (type " + n + " text)" : "") : "typed into");
            // Refuse is checked before anything runs on the UI loop, so refused text changes
            // nothing. Typing "tomorrow" into date picker [7] returns "[7] takes a date
            // (yyyy-MM-dd)".
            if (parts[0] == "type" && target.Refuse?.Invoke(parts.Length > 2 ? parts[2] : "") is string refused)
                return "[" + n + "] " + refused;
            // Taps and typed text change Forms elements, so they run on the UI loop and Execute
            // waits for them.
            UiLoop.Main.Invoke(() =>
            {
                if (parts[0] == "tap")
                    target.Tap();
                else
                    target.Type(parts.Length > 2 ? parts[2] : "");
            });
            // Null means the action ran. It doesn't mean the app reacted to it.
            return null;
        }

        /// <summary>The page in a web view on the screen runs a script that calls NAME.METHOD(ARG, ...), as a web page calls what the app gives its scripts.</summary>
        static string Script(string call, string[] args)
        {
            // The call is split at its first dot: "Pay.Start" calls object "Pay", method "Start".
            // With no dot, or a dot in first place, no web view is asked and the error is
            // returned.
            var dot = call.IndexOf('.');
            // Only the web views seen by the last render are asked. The first page that takes the
            // call ends the search.
            foreach (var web in s_webViews)
                if (dot > 0 && (Platform.GetRenderer(web)?.View as AViewGroup)?.GetChildAt(0) is Android.Webkit.WebView page && page.CallFromScript(call.Substring(0, dot), call.Substring(dot + 1), args))
                    return null;
            // Also returned when no web view was on the last rendered screen.
            return "(no web page on the screen has " + call + ")";
        }

        /// <summary>
        /// The phone turned: unless the activity holds the other orientation, Android swaps the display's sides and hands the
        /// new configuration to the activity (it handles its orientation changes) and the application.
        /// </summary>
        static string Rotate()
        {
            // The newest activity is the one turned.
            var activity = Instrumentation.Activities.LastOrDefault();
            var configuration = activity.Resources.Configuration;
            // Portrait turns to landscape and landscape to portrait. Any other current orientation
            // counts as portrait and so becomes landscape.
            var target = configuration.Orientation == Orientation.Landscape ? Orientation.Portrait : Orientation.Landscape;
            // A locked portrait or landscape request pins that orientation. Any other request
            // follows the turn. For example, SensorPortrait while in portrait gives target
            // landscape but held portrait, so the turn is refused.
            var held = activity.RequestedOrientation switch
            {
                ScreenOrientation.Portrait or ScreenOrientation.SensorPortrait => Orientation.Portrait,
                ScreenOrientation.Landscape or ScreenOrientation.SensorLandscape => Orientation.Landscape,
                _ => target,
            };
            // A refusal leaves the configuration and the display metrics untouched.
            if (held != target)
                return "(the app holds the screen " + held.ToString().ToLowerInvariant() + ")";
            // The metrics and configuration are changed in place before the callbacks, so both
            // callbacks see the new sides and orientation.
            var metrics = activity.Resources.DisplayMetrics;
            configuration.Orientation = target;
            (metrics.WidthPixels, metrics.HeightPixels) = (metrics.HeightPixels, metrics.WidthPixels);
            // The activity is told first, then the application.
            activity.OnConfigurationChanged(configuration);
            activity.Application?.OnConfigurationChanged(configuration);
            return null;
        }

        /// <summary>A finger swiping across the view: Android hands the view's touch listener where it goes down, moves and goes up.</summary>
        static string Swipe(AView view, string direction)
        {
            // Each direction moves the finger 200 pixels. An unknown direction gives (0,0) and
            // returns the usage text.
            var (x, y) = direction switch { "left" => (-200f, 0f), "right" => (200f, 0f), "up" => (0f, -200f), "down" => (0f, 200f), _ => (0f, 0f) };
            if (x == 0 && y == 0)
                return "swipe N left|right|up|down";
            // Down at (300,300), a move halfway, and up at the full distance. A left swipe goes
            // 300,300 → 200,300 → 100,300.
            foreach (var (action, step) in new[] { (Android.Views.MotionEventActions.Down, 0f), (Android.Views.MotionEventActions.Move, 0.5f), (Android.Views.MotionEventActions.Up, 1f) })
                view.DispatchTouch(new Android.Views.MotionEvent(action, 300 + x * step, 300 + y * step));
            return null;
        }

        /// <summary>Renders until the screen satisfies the condition (after the UI loop went idle), or the time is up.</summary>
        public static string WaitFor(Func<string, bool> condition, TimeSpan timeout)
        {
            // The deadline counts from the first call. The loop may still run up to about a second
            // of idle wait plus one render past it.
            var end = DateTime.UtcNow + timeout;
            while (true)
            {
                // Waits up to a second for the UI loop to go idle, so a render doesn't catch the
                // app midway through work it has queued.
                UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(1));
                var text = Render();
                // The condition is tested before the deadline, so there is always at least one
                // render. The last text is returned even on timeout, so the caller must test the
                // condition again.
                if (condition(text) || DateTime.UtcNow > end)
                    return text;
                // A short pause between renders while the condition fails.
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// One pass over the screen. Text, Targets and WebViews fill together. Indent grows by two
        /// spaces inside list and collection rows.
        /// </summary>
        sealed class Renderer
        {
            public readonly StringBuilder Text = new StringBuilder();
            public readonly List<Target> Targets = new List<Target>();
            public readonly List<WebView> WebViews = new List<WebView>();
            string indent = "";

            /// <summary>
            /// Adds the target and returns the list's new count, which is the 1-based number of the
            /// target just added. Numbers thus follow the order of calls, so they rise down the
            /// text.
            /// </summary>
            int Number(Action tap, Action<string> type = null, AView view = null, Func<string, string> refuse = null)
            {
                Targets.Add(new Target { Tap = tap, Type = type, View = view, Refuse = refuse });
                return Targets.Count;
            }

            /// <summary>
            /// Every line starts with the current indent, and that indent is part of the row
            /// offsets that Walk uses.
            /// </summary>
            void Line(string text) => Text.Append(indent).Append(text).Append('\n');

            // The last row line (an item or cell with its number) and where it ends: a tappable view of the row that shows
            // the same texts and comes right after it joins that line instead of printing the row a second time.
            (int Start, int End, string Number, string Summary) row = (-1, -1, null, null);

            /// <summary>
            /// Notes where the row line starts before writing it and the text's length after it.
            /// Walk can then tell whether its next output would come right after this row.
            /// </summary>
            void RowLine(string number, string summary, string mark = "")
            {
                var start = Text.Length;
                Line(number + summary + mark);
                row = (start, Text.Length, number, summary);
            }

            /// <summary>
            /// The page on top is the main page, else the last modal over it, else the last popup
            /// over those. Kind prints which one it is.
            /// </summary>
            public void Run()
            {
                var app = Application.Current;
                var main = app?.MainPage;
                if (main == null)
                {
                    Line("(no page)");
                    return;
                }
                Page top = main;
                var kind = "";
                var modals = main.Navigation.ModalStack;
                if (modals.Count > 0)
                {
                    top = modals[modals.Count - 1];
                    kind = "modal ";
                }
                // Popups are checked after modals, so a popup wins.
                var popups = PopupNavigation.Instance.PopupStack;
                if (popups.Count > 0)
                {
                    top = popups[popups.Count - 1];
                    kind = "popup ";
                }

                // Follows a flyout (its menu when open, else its detail) and each container's
                // current page down to the page in view. The Contains check stops if a container
                // leads back to a page already seen.
                var chain = new List<Page>();
                var tabs = new StringBuilder();
                for (var page = top; page != null && !chain.Contains(page);)
                {
                    chain.Add(page);
                    // Every TabbedPage on the chain lists its children. Tapping one makes it the
                    // current page, and the current one is marked with *.
                    if (page is TabbedPage tabbed)
                    {
                        foreach (var child in tabbed.Children)
                        {
                            var tab = child;
                            tabs.Append(tabs.Length == 0 ? "" : " | ").Append('[').Append(Number(() => tabbed.CurrentPage = tab)).Append("] ")
                                .Append(Title(tab)).Append(tab == tabbed.CurrentPage ? " *" : "");
                        }
                    }
                    page = page switch
                    {
                        FlyoutPage flyout => flyout.IsPresented ? flyout.Flyout : flyout.Detail,
                        IPageContainer<Page> container => container.CurrentPage,
                        _ => null,
                    };
                }
                // The deepest page on the chain is the one walked and named in the header.
                var shown = chain[chain.Count - 1];
                // The deepest non-empty title wins. A NavigationPage with no title over a page
                // titled "Orders" prints "Orders".
                var title = chain.Select(p => p.Title).LastOrDefault(t => !string.IsNullOrEmpty(t));
                Line("=== " + kind + (title != null ? title + " · " : "") + shown.GetType().Name + " ===");
                if (tabs.Length > 0)
                    Line("tabs: " + tabs);
                // Items from every page on the chain, with Distinct so a shared item gets one
                // number. Numbers are taken as ToList runs the Select, in item order.
                var toolbar = chain.SelectMany(p => p.ToolbarItems).Distinct()
                    .Select(item => "[" + Number(() => ((IMenuItemController)item).Activate()) + "] " + (item.Text ?? item.IconImageSource?.ToString()))
                    .ToList();
                if (toolbar.Count > 0)
                    Line("toolbar: " + string.Join(" | ", toolbar));
                // The first flyout page gets a number that opens or closes its menu.
                if (chain.FirstOrDefault(p => p is FlyoutPage) is FlyoutPage menu)
                    Line("[" + Number(() => menu.IsPresented = !menu.IsPresented) + "] (menu)");
                // Starts the walk not quiet, so the page's own labels print.
                Walk(shown, false);

                // Forms pages that Android views hold over the activity's content (the player's control layers).
                foreach (var layer in Renderers(Instrumentation.Activities.LastOrDefault()?.Window.DecorView))
                {
                    // The layer's own view takes what falls on its page's empty area (a page taking taps itself has none).
                    var view = layer.View;
                    // Taps on the layer count only when its view is clickable and its page's
                    // content has no gesture recognizers of its own.
                    var touched = view.Clickable && !(layer.Element is ContentPage { Content: { } content } && content.GestureRecognizers.Count > 0);
                    // These are the only numbers that carry a view, so only they can be swiped.
                    Line("--- " + layer.Element.GetType().Name + " ---" + (touched ? " [" + Number(() => view.PerformClick(), null, view) + "] (tap, swipe)" : ""));
                    Walk(layer.Element, false);
                }

                // Dialogs in the order they were shown, each read from its window's Android views.
                foreach (var dialog in Dialog.Showing)
                {
                    Line("--- dialog ---");
                    WalkNative(dialog.Window.DecorView);
                }
                // The snackbar's action gets a number only when it has action text.
                var snackbar = Snackbar.Current;
                if (snackbar != null)
                    Line("snackbar: " + snackbar.Text + (snackbar.ActionText != null ? " [" + Number(snackbar.PerformAction) + "] " + snackbar.ActionText : ""));
                // Each menu item is numbered by position. The index copy gives each lambda its own
                // value rather than the loop's last one.
                var popupMenu = PopupMenu.Current;
                if (popupMenu != null)
                {
                    Line("--- menu ---");
                    for (var i = 0; i < popupMenu.Menu.Size(); i++)
                    {
                        var index = i;
                        Line("[" + Number(() => popupMenu.PerformItemClick(index)) + "] " + popupMenu.Menu.GetItem(i));
                    }
                }
            }

            /// <summary>
            /// A depth-first search over visible Android views that skips hidden subtrees. It stops
            /// at the first view that is a Forms renderer with an element, because Walk reaches
            /// whatever lies inside that element.
            /// </summary>
            static IEnumerable<IVisualElementRenderer> Renderers(AView view)
            {
                if (view == null || view.Visibility != Android.Views.ViewStates.Visible)
                    yield break;
                if (view is IVisualElementRenderer renderer && renderer.Element != null)
                    yield return renderer;
                else if (view is AViewGroup group)
                    for (var i = 0; i < group.ChildCount; i++)
                        foreach (var element in Renderers(group.GetChildAt(i)))
                            yield return element;
            }

            /// <summary>
            /// The page's title, else a NavigationPage's current page title, else its icon file.
            /// Failing those, the type name of the navigation's current page or of the page itself.
            /// </summary>
            static string Title(Page page)
                => new[] { page.Title, (page as NavigationPage)?.CurrentPage?.Title, (page.IconImageSource as FileImageSource)?.File }
                    .FirstOrDefault(t => !string.IsNullOrEmpty(t)) ?? ((page as NavigationPage)?.CurrentPage ?? page).GetType().Name;

            /// <summary>Prints the element and what it holds; inside a numbered tappable or item (quiet) plain labels are left to its summary line.</summary>
            void Walk(Element element, bool quiet)
            {
                // An invisible element is skipped with everything it holds.
                if (element is VisualElement visual && !visual.IsVisible)
                    return;
                // Views with a tap gesture get a number, using their first TapGestureRecognizer
                // only. Buttons are left to their own case below.
                if (element is View view && !(view is Button) && !(view is ImageButton)
                    && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                {
                    var number = "[" + Number(() => tap.SendTapped(view)) + "] ";
                    var summary = Summary(view);
                    // Joins a row line printed just before with the same summary. "  [5] Ticket ·
                    // 10" followed by a tappable grid showing the same texts becomes "  [5] [6]
                    // Ticket · 10". The offset works because the indent is unchanged since
                    // RowLine.
                    if (row.End == Text.Length && row.Summary == summary)
                    {
                        Text.Insert(row.Start + indent.Length + row.Number.Length, number);
                        // Cleared after joining, so no later view can join the same row again.
                        row = (-1, -1, null, null);
                    }
                    else
                        Line(number + summary);
                    // The labels inside are already in the summary, so the rest of this walk
                    // prints none.
                    quiet = true;
                }
                switch (element)
                {
                    case Label label:
                        // A label prints only outside a quiet walk and only when its text isn't
                        // blank.
                        if (!quiet && LabelText(label) is string text && text.Trim().Length > 0)
                            Line(text.Trim());
                        return;
                    case Entry entry:
                        // Typing sets the text, then raises Completed, as pressing done does. A
                        // password shows as one star per character.
                        Line("[" + Number(null, s => { entry.Text = s; ((IEntryController)entry).SendCompleted(); }) + "] entry " + Quote(entry.Placeholder) + ": " + (entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text));
                        return;
                    case Editor editor:
                        Line("[" + Number(null, s => { editor.Text = s; ((IEditorController)editor).SendCompleted(); }) + "] editor " + Quote(editor.Placeholder) + ": " + editor.Text);
                        return;
                    case SearchBar search:
                        // Typing sets the text, then presses the search button.
                        Line("[" + Number(null, s => { search.Text = s; ((ISearchBarController)search).OnSearchButtonPressed(); }) + "] search " + Quote(search.Placeholder) + ": " + search.Text);
                        return;
                    case Button button:
                        // A disabled button is still numbered. Its null tap makes Execute answer
                        // "can't be tapped".
                        Line("[" + Number(button.IsEnabled ? () => ((IButtonController)button).SendClicked() : (Action)null) + "] button " + Quote(button.Text) + (button.IsEnabled ? "" : " (disabled)"));
                        return;
                    case ImageButton imageButton:
                        Line("[" + Number(() => ((IButtonController)imageButton).SendClicked()) + "] button " + Name(imageButton, imageButton.Source));
                        return;
                    case Switch toggle:
                        // A tap flips the switch.
                        Line("[" + Number(() => toggle.IsToggled = !toggle.IsToggled) + "] switch " + (toggle.IsToggled ? "on" : "off"));
                        return;
                    case CheckBox check:
                        Line("[" + Number(() => check.IsChecked = !check.IsChecked) + "] checkbox " + (check.IsChecked ? "[x]" : "[ ]"));
                        return;
                    case DatePicker date:
                        // The text is parsed with the invariant culture. Refuse turns away
                        // unparsable text before the parse can throw.
                        Line("[" + Number(null, s => PickDate(date, DateTime.Parse(s, CultureInfo.InvariantCulture)),
                            refuse: s => DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out _) ? null : "takes a date (yyyy-MM-dd)") + "] date " + date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                             + " (" + date.MinimumDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " to " + date.MaximumDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ")");
                        return;
                    case Picker picker:
                        // The choices are copied at render time. Typed text must equal a choice
                        // exactly. Text that matches none sets the index to -1.
                        var choices = picker.Items.ToList();
                        Line("[" + Number(null, s => picker.SelectedIndex = choices.IndexOf(s)) + "] picker " + Quote(picker.Title) + ": " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < choices.Count ? choices[picker.SelectedIndex] : "") + " (" + string.Join(" | ", choices) + ")");
                        return;
                    case ProgressBar bar:
                        // Progress shows only above zero. 0.456 prints as "(progress 46%)".
                        if (bar.Progress > 0)
                            Line("(progress " + Math.Round(bar.Progress * 100) + "%)");
                        return;
                    case ActivityIndicator busy:
                        if (busy.IsRunning)
                            Line("(busy)");
                        return;
                    case WebView web:
                        // Recorded for the script command.
                        WebViews.Add(web);
                        Line("web: " + ((web.Source as UrlWebViewSource)?.Url ?? "(html)"));
                        return;
                    case ListView list:
                        WalkListView(list);
                        return;
                    case ItemsView items:
                        // The group header template applies only when grouping is on. Items get
                        // numbers only when the selection mode isn't None.
                        WalkItems(items, items.ItemsSource, items.ItemTemplate, (items as GroupableItemsView)?.IsGrouped == true ? ((GroupableItemsView)items).GroupHeaderTemplate : null,
                            (items as SelectableItemsView)?.SelectionMode is SelectionMode mode && mode != SelectionMode.None ? item => Select((SelectableItemsView)items, item) : (Action<object>)null,
                            (items as GroupableItemsView)?.IsGrouped == true, items.EmptyView);
                        return;
                }
                // Other views with an ItemsSource and ItemTemplate are drawn by their own renderers: shown as a collection.
                if (element is View custom && Property(custom, "ItemsSource") is IEnumerable source && Property(custom, "ItemTemplate") is DataTemplate template)
                {
                    // A view that takes item taps from its platform view (SendItemTapped) has its items numbered.
                    var tapped = custom.GetType().GetMethod("SendItemTapped", new[] { typeof(object) });
                    // Such views are never grouped and have no empty view. Their items are
                    // numbered only when the type has a public SendItemTapped(object).
                    WalkItems(custom, source, template, null, tapped == null ? null : item => tapped.Invoke(custom, new[] { item }), false, null);
                    return;
                }
                // A control its renderer draws (native views in the renderer's view) is printed as Android's own views are.
                if (!(element is Page) && element is VisualElement drawn && Platform.GetRenderer(drawn)?.View is AViewGroup native && native.ChildCount > 0)
                    for (var i = 0; i < native.ChildCount; i++)
                        WalkNative(native.GetChildAt(i));
                // A snapshot of the children, so changes made while walking don't disturb this
                // loop.
                if (element is IElementController controller)
                    foreach (var child in controller.LogicalChildren.ToList())
                        Walk(child, quiet);
            }

            void WalkListView(ListView list)
            {
                // The header and footer are walked outside the rows' indent.
                if (list.HeaderElement != null)
                    Walk(list.HeaderElement, false);
                ITemplatedItemsList<Cell> cells = list.TemplatedItems;
                indent += "  ";
                // With grouping on, each group's header cell prints without a number. Its rows
                // report taps by group and row index.
                if (list.IsGroupingEnabled)
                    for (var g = 0; g < cells.Count; g++)
                    {
                        var group = cells.GetGroup(g);
                        if (group.HeaderContent != null)
                            WalkCell(group.HeaderContent, null);
                        for (var i = 0; i < group.Count; i++)
                        {
                            // Copies of the loop counters, so each row's tap keeps its own
                            // indices.
                            int gi = g, ii = i;
                            WalkCell(group[i], cell => list.NotifyRowTapped(gi, ii, cell));
                        }
                    }
                else
                    for (var i = 0; i < cells.Count; i++)
                    {
                        var index = i;
                        WalkCell(cells[i], cell => list.NotifyRowTapped(index, cell));
                    }
                // The indent is restored before the footer prints.
                indent = indent.Substring(2);
                if (list.FooterElement != null)
                    Walk(list.FooterElement, false);
            }

            void WalkCell(Cell cell, Action<Cell> tap)
            {
                // A ViewCell whose view is hidden is left out entirely.
                if (cell is ViewCell viewCell && viewCell.View is View content && !content.IsVisible)
                    return;
                // One line per cell kind. A TextCell with "Concert" and "Fri" gives "Concert ·
                // Fri", and an empty detail is dropped.
                var text = cell switch
                {
                    TextCell t => string.Join(" · ", new[] { t.Text, t.Detail }.Where(s => !string.IsNullOrEmpty(s))),
                    SwitchCell s => s.Text + ": " + (s.On ? "on" : "off"),
                    EntryCell e => e.Label + ": " + e.Text,
                    ViewCell v => v.View != null ? Summary(v.View) : "",
                    _ => cell.ToString(),
                };
                // A cell with no tap, such as a group header, prints without a number.
                RowLine(tap != null ? "[" + Number(() => tap(cell)) + "] " : "", text);
                // The cell's view is walked quietly, so its labels aren't printed twice. Its
                // tappable parts still get numbers and may join this row.
                if (cell is ViewCell vc && vc.View != null)
                    Walk(vc.View, true);
            }

            /// <summary>As Android's date picker dialog: the picker has the focus while it is open, and the day set is the renderer's.</summary>
            static void PickDate(DatePicker date, DateTime day)
            {
                // Focus is set, then the date, then focus is cleared, as the dialog opening and
                // closing does. All are set through the renderer path, so IsFocused, which has a
                // read-only key, can be changed too.
                var controller = (IVisualElementController)date;
                controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                controller.SetValueFromRenderer(DatePicker.DateProperty, day);
                controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            }

            /// <summary>
            /// Single selection sets the item. Multiple selection toggles it: Remove returns false
            /// when the item is absent, and then it is added.
            /// </summary>
            static void Select(SelectableItemsView view, object item)
            {
                if (view.SelectionMode == SelectionMode.Single)
                    view.SelectedItem = item;
                else if (!view.SelectedItems.Remove(item))
                    view.SelectedItems.Add(item);
            }

            /// <summary>A collection's items through their templates (as its renderer makes its cells), or their text when it has none.</summary>
            void WalkItems(View owner, IEnumerable source, DataTemplate template, DataTemplate groupTemplate, Action<object> select, bool grouped, object empty)
            {
                // Item views are cached per collection and held weakly, so they go when the
                // collection goes. "used" records which items this render met.
                var views = s_itemViews.GetValue(owner, _ => new Dictionary<object, View>());
                var used = new HashSet<object>();
                // Null items are dropped. A null source counts as empty.
                var items = source?.Cast<object>().Where(i => i != null).ToList() ?? new List<object>();
                indent += "  ";
                // The empty view shows only when there are no items, either walked as a view or
                // printed as its text.
                if (items.Count == 0 && empty != null)
                {
                    if (empty is View emptyView)
                        Walk(emptyView, false);
                    else
                        Line(empty.ToString());
                }
                foreach (var item in items)
                {
                    // Grouped: each group item goes through the group header template without a
                    // number. Its members follow, if it is enumerable.
                    if (grouped)
                    {
                        WalkItem(owner, item, groupTemplate, null, views, used);
                        foreach (var inner in ((item as IEnumerable) ?? Array.Empty<object>()).Cast<object>().Where(i => i != null))
                            WalkItem(owner, inner, template, select, views, used);
                    }
                    else
                        WalkItem(owner, item, template, select, views, used);
                }
                indent = indent.Substring(2);
                // Views of items no longer in the source are detached and dropped, so an item that
                // returns later gets a new view.
                foreach (var gone in views.Keys.Where(k => !used.Contains(k)).ToList())
                {
                    Unparent(owner, views[gone]);
                    views.Remove(gone);
                }
            }

            void WalkItem(View owner, object item, DataTemplate template, Action<object> select, Dictionary<object, View> views, HashSet<object> used)
            {
                // Marked used before any early return, so a failed or templateless item can't
                // remove a cached view.
                used.Add(item);
                // A selector picks a template every render. A view already cached is reused
                // whatever it picks now.
                if (template is DataTemplateSelector selector)
                    template = selector.SelectTemplate(item, owner);
                // With no template, an item prints its Text, else its Title, else its ToString.
                if (template == null)
                {
                    Line((select != null ? "[" + Number(() => select(item)) + "] " : "") + (Property(item, "Text") ?? Property(item, "Title") ?? item).ToString());
                    return;
                }
                // Views are cached by the item itself, using the item's equality as the dictionary
                // key.
                if (!views.TryGetValue(item, out var view))
                {
                    try
                    {
                        // A template may make a view or a ViewCell. In the latter case its view is
                        // used.
                        var content = template.CreateContent();
                        view = content as View ?? (content as ViewCell)?.View;
                    }
                    catch (Exception e)
                    {
                        // A failing template prints as a line instead of throwing. Nothing is
                        // cached, so the next render tries again.
                        Line("(item " + item + ": " + e.GetType().Name + ": " + e.Message + ")");
                        return;
                    }
                    if (view == null)
                        return;
                    // The new view joins the owner's logical children, or gets the owner as parent
                    // for other views, before its binding context is set.
                    if (owner is ItemsView itemsView)
                        itemsView.AddLogicalChild(view);
                    else
                        view.Parent = owner;
                    view.BindingContext = item;
                    views[item] = view;
                }
                // A hidden item view is skipped but stays cached.
                if (!view.IsVisible)
                    return;
                // A selected item's row ends with " *".
                if (select != null)
                    RowLine("[" + Number(() => select(item)) + "] ", Summary(view), owner is SelectableItemsView s && (s.SelectedItem == item || s.SelectedItems?.Contains(item) == true) ? " *" : "");
                // Walked quiet only when the row is numbered. Then its labels are covered by the
                // row's summary.
                Walk(view, select != null);
            }

            /// <summary>
            /// Undoes the parenting that WalkItem did.
            /// </summary>
            static void Unparent(View owner, View view)
            {
                if (owner is ItemsView itemsView)
                    itemsView.RemoveLogicalChild(view);
                else
                    view.Parent = null;
            }

            /// <summary>Android's own views (dialogs): texts as lines, edit texts and clickable views numbered.</summary>
            void WalkNative(AView view)
            {
                // Hidden views and all their children are skipped.
                if (view == null || view.Visibility != Android.Views.ViewStates.Visible)
                    return;
                switch (view)
                {
                    // Typing sets the text only, with no done action.
                    case EditText edit:
                        Line("[" + Number(null, s => edit.Text = s) + "] entry " + Quote(edit.Hint) + ": " + edit.Text);
                        return;
                    // A clickable text view or any Button prints as a button.
                    case TextView text when view.Clickable || text is Android.Widget.Button:
                        Line("[" + Number(() => text.PerformClick()) + "] button " + Quote(text.Text));
                        return;
                    // Other text views print their trimmed text when it isn't blank.
                    case TextView text:
                        if (!string.IsNullOrWhiteSpace(text.Text))
                            Line(text.Text.Trim());
                        return;
                }
                // Any other clickable view gets a "(tap)" number. Its children are still walked.
                if (view.Clickable)
                    Line("[" + Number(() => view.PerformClick()) + "] (tap)");
                if (view is AViewGroup group)
                    for (var i = 0; i < group.ChildCount; i++)
                        WalkNative(group.GetChildAt(i));
            }

            /// <summary>One line for a tappable view or an item: the texts it shows, else its image or name.</summary>
            static string Summary(View view)
            {
                // Up to six texts joined with " · ". With none, it falls back to a name from the
                // view's own image or its first image descendant.
                var texts = new List<string>();
                Collect(view, texts);
                return texts.Count > 0 ? string.Join(" · ", texts.Take(6)) : Name(view, (view as Image)?.Source ?? Descendants(view).OfType<Image>().FirstOrDefault()?.Source);
            }

            static void Collect(Element element, List<string> texts)
            {
                if (element is VisualElement visual && !visual.IsVisible)
                    return;
                // Takes labels' texts. It doesn't descend into lists or collections, so their rows
                // stay out of an outer summary.
                if (element is Label label && LabelText(label) is string text && text.Trim().Length > 0)
                    texts.Add(text.Trim());
                else if (element is IElementController controller && !(element is ListView) && !(element is ItemsView))
                    foreach (var child in controller.LogicalChildren)
                        Collect(child, texts);
            }

            /// <summary>
            /// Every logical descendant, each before its own children.
            /// </summary>
            static IEnumerable<Element> Descendants(Element element)
                => ((IElementController)element).LogicalChildren.SelectMany(c => new[] { c }.Concat(Descendants(c)));

            static string Name(VisualElement element, ImageSource image)
            {
                // The accessibility name first, then AutomationId, then StyleId. Failing those,
                // the image's file, else the type name.
                var name = AutomationProperties.GetName(element) ?? element.AutomationId ?? element.StyleId;
                if (!string.IsNullOrEmpty(name))
                    return "(" + name + ")";
                return image is FileImageSource file ? "(" + file.File + ")" : "(" + element.GetType().Name + ")";
            }

            static string LabelText(Label label)
            {
                // Formatted text is its spans' texts joined together.
                var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                // An HTML label shows its text as Android's Html.fromHtml does: paragraphs and breaks as lines, no tags.
                if (label.TextType == TextType.Html && text != null)
                    text = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(text.Trim(), @"<\s*(br|/p|/div|/li|/h\d)\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));
                // Applies the label's upper or lower case transform to the text shown.
                return label.TextTransform switch
                {
                    TextTransform.Uppercase => text?.ToUpperInvariant(),
                    TextTransform.Lowercase => text?.ToLowerInvariant(),
                    _ => text,
                };
            }

            /// <summary>
            /// Empty or null gives nothing, so an entry with no placeholder prints as "entry :
            /// text".
            /// </summary>
            static string Quote(string s) => string.IsNullOrEmpty(s) ? "" : "\"" + s + "\"";

            static object Property(object target, string name)
            {
                try
                {
                    // A missing property gives null. Several public properties with the same name
                    // raise AmbiguousMatchException, which also gives null.
                    return target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(target);
                }
                catch (AmbiguousMatchException)
                {
                    return null;
                }
            }
        }
    }
}
