using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The help page: the CMS help content's title, HTML text and picture.
    /// </summary>
    public class HelpModel : BaseModel
    {
        public string Title { get; set; }

        public string HtmlText { get; set; }

        public string ImageUrl { get; set; }

        public bool HasImage => !string.IsNullOrEmpty(ImageUrl);
    }
}
