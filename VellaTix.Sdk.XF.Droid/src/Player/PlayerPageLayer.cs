using System;
using Android.Content;
using Xamarin.Forms.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace VellaTix.Sdk.XF.Droid.Player
{
    /// <summary>
    /// A player control page (windowed, fullscreen, floating) drawn over the stream: the page's
    /// renderer is the layer's view; the page appears when the layer is enabled.
    /// </summary>
    public class PlayerPageLayer : PlayerViewLayer
    {
        public PlayerPageLayer(Context context, Page page) : base(new PageRenderer(context, page))
        {
            Page = page;
        }

        public Page Page { get; }

        public override void Enable()
        {
            var wasEnabled = IsEnabled;
            base.Enable();
            if (!wasEnabled)
            {
                Page.SendAppearing();
            }
        }

        public override void Disable()
        {
            var wasEnabled = IsEnabled;
            base.Disable();
            if (wasEnabled)
            {
                Page.SendDisappearing();
            }
        }

        private class PageRenderer : VisualElementRenderer<Page>
        {
            public PageRenderer(Context context, Page page) : base(context)
            {
                SetElement(page);
                AddRenderers(page);
            }

            /// <summary>
            /// As Android's page renderer does for the page's views: each view the app exports a
            /// renderer for (the cast button) gets its renderer, whose native control is a child
            /// of this one.
            /// </summary>
            private void AddRenderers(Element element)
            {
                foreach (var child in ((IElementController)element).LogicalChildren)
                {
                    var type = Registrar.Registered.GetHandlerType(child.GetType());
                    if (type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type))
                    {
                        var renderer = Activator.CreateInstance(type);
                        type.GetMethod("SetElement").Invoke(renderer, new object[] { child });
                        AddView(((IVisualElementRenderer)renderer).View);
                    }
                    else
                    {
                        AddRenderers(child);
                    }
                }
            }
        }
    }
}
