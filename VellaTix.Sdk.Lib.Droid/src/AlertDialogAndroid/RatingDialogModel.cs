using System;
using System.Threading.Tasks;
using Android.Widget;
using VellaTix.Sdk.Abstractions.Helpers;

namespace VellaTix.Sdk.Lib.Droid.AlertDialogAndroid
{
    /// <summary>
    /// What the rating dialog shows: its title, the like/dislike row inside the main layout and the
    /// remind-later button, and the task completed when the user answers.
    /// </summary>
    public class RatingDialogModel
    {
        public string Title { get; set; }

        public string RemindLaterButtonText { get; set; }

        public Action LikeAction { get; set; }

        public Action RemindLaterAction { get; set; }

        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

        public FrameLayout MainLayout { get; set; }

        public RelativeLayout LikeButtonsLayout { get; set; }

        /// <summary>
        /// Set by the dialog once the user has answered.
        /// </summary>
        public RatingAlertResult RatingAlertResult { get; set; }
    }
}
