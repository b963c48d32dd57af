/*
 * Android renderer for ExtendedTableView that removes the native ListView's dividers and
 * highlight, scrolls to the first row whenever the element's OnScrollToTop stream emits, and uses
 * CustomTableViewModelRenderer as its adapter. When the hidden sections list changes, the adapter
 * is rebuilt through GetModelRenderer.
 */
using System;
using System.ComponentModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Dordenor.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Xaml;
using AView = Android.Views.View;

[assembly: ExportRenderer(typeof(ExtendedTableView), typeof(Dordenor.Sdk.XF.Droid.Renderers.TableViewRendererDroid))]

namespace Dordenor.Sdk.XF.Droid.Renderers
{
    public class TableViewRendererDroid : TableViewRenderer
    {
        public TableViewRendererDroid(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TableView> e)
        {
            base.OnElementChanged(e);

            // Styling and the scroll subscription are skipped when there is no native control or
            // it is not a ListView.
            if (Control is null)
                return;

            var listView = Control as global::Android.Widget.ListView;
            if (listView == null)
                return;

            // A transparent divider, selector and cache hint remove the list's default separators
            // and highlight.
            listView.Divider = new ColorDrawable(global::Android.Graphics.Color.Transparent);
            listView.DividerHeight = -1;
            listView.SetSelector(global::Android.Resource.Color.Transparent);
            listView.CacheColorHint = Xamarin.Forms.Color.Transparent.ToAndroid();

            SubscribeOnScrollToTop(listView);
        }
        private void SubscribeOnScrollToTop(global::Android.Widget.ListView listView)
        {
            // Only an ExtendedTableView has a scroll stream, so a plain TableView gets no
            // subscription.
            if (Element is ExtendedTableView extendedTableView)
            {
                // The variable is declared before Subscribe so the completion callback can capture
                // it; if the stream completes during Subscribe itself it is still null, which the
                // null-conditional dispose allows for.
                IDisposable subscription = null;
                // The subscription is only disposed when the stream completes, and it holds on to
                // this listView until then.
                subscription = extendedTableView.OnScrollToTop.Subscribe(
                    _ =>
                    {
                        // The emitted value is ignored; each emission animates the list back to
                        // position 0.
                        listView.SmoothScrollToPosition(0);
                    },
                    () =>
                    {
                        subscription?.Dispose();
                        subscription = null;
                    });
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Control is null || Element is null)
                return;

            // A changed hidden list needs a new adapter, because the hidden rows are computed only
            // in the adapter's constructor.
            if (e.PropertyName == ExtendedTableView.HiddenSectionsListProperty.PropertyName)
            {
                // A fresh adapter is built from the current Control and Element, so the new hidden
                // list is read in its constructor.
                var modelRenderer = GetModelRenderer(Control, Element);
                Control.Adapter = modelRenderer;
            }
        }

        protected override TableViewModelRenderer GetModelRenderer(global::Android.Widget.ListView listView, TableView view)
        {
            return new CustomTableViewModelRenderer(Context, listView, view);
        }
    }
}
