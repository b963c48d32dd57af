/*
 * Extends the base style with two entries that switch on a title view for tabbed pages and supply
 * a new TitleContentView as that view.
 */
using Alrito.Play.XF.Views;

using Xamarin.Forms;
using VellaTix.Sdk.XF.Resources;

namespace Alrito.Play.XF.Resources
{
    public class AlritoPlayStyle : VellaTixStyle
    {
        public AlritoPlayStyle(params ResourceDictionary[] mergedResources)
            : base(mergedResources)
        {
            this["IsTitleViewOnTabbedPageEnabled"] = true;
            this["TitleViewOnTabbedPage"] = new TitleContentView();
        }
    }
}
