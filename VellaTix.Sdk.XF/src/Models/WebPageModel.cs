using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The address a web page shows and whether its close button is shown (when it is a modal).
    /// </summary>
    public class WebPageModel : BaseModel
    {
        public string Url { get; set; }

        public bool IsCloseModalVisible { get; set; }
    }
}
