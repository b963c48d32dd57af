using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Models
{
    /// <summary>
    /// A CMS page shown in a web view: the portal's address, the page's address on it and the
    /// language the portal is asked for.
    /// </summary>
    public class CmsPageModel : BaseModel
    {
        public string BaseUrl { get; set; }

        public string Url { get; set; }

        public string LanguageCode { get; set; }
    }
}
