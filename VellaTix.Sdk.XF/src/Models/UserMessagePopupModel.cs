/*
 * Holds what an operator message popup displays. It has separate visibility flags for the image
 * and the more-info button, which are set apart from the texts and the link.
 */
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// An operator message as its popup shows it.
    /// </summary>
    public class UserMessagePopupModel : BaseModel
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>
        /// Not computed from ImageUrl. It has to be set together with the URL.
        /// </summary>
        public bool IsImageVisible { get; set; }

        public string CancelText { get; set; }

        public string LinkText { get; set; }

        public string MoreInfoLink { get; set; }

        public bool IsMoreInfoButtonVisible { get; set; }
    }
}
