using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The cookie policy as the CMS holds it.
    /// </summary>
    public class CookiePolicyModel : BaseModel
    {
        public string Title { get; set; }

        public string PageContent { get; set; }

        public string ImageUrl { get; set; }

        public bool ShowLearnMoreButton { get; set; }
    }
}
