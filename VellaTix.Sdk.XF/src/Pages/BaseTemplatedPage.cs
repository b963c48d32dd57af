using System.Linq;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// A page built from a view definition of the pages configuration (its name, template and
    /// parameters), found by the parameters' view key.
    /// </summary>
    public class BaseTemplatedPage : BaseContentPage, ITemplatedPage
    {
        /// <summary>
        /// For a page that names no view key: its definition is the one whose view type is the
        /// page's own type.
        /// </summary>
        public BaseTemplatedPage()
        {
            PageDefinition = viewsConfigurationManager.Value.ViewsDefinitions.FirstOrDefault(pd => pd.ViewType == GetType());
        }

        public BaseTemplatedPage(string viewKey) : this(new BaseViewParameters(viewKey))
        {
        }

        public BaseTemplatedPage(BaseViewParameters viewParameters)
        {
            PageDefinition = GetPageDefinition(viewParameters);
        }

        public IViewDefinition PageDefinition { get; }

        public string PageName => PageDefinition?.Name;

        public string TemplateCodename => PageDefinition?.TemplateCodename;

        protected virtual IViewDefinition GetPageDefinition(BaseViewParameters viewParameters) =>
            viewsConfigurationManager.Value.ViewsDefinitions.FirstOrDefault(pd => pd.Data?.Parameters?.ViewKey == viewParameters?.ViewKey);
    }
}
