/*
 * Declares integer resource ids as constants, grouped in nested static classes by resource kind,
 * so code can inflate layouts and find views by name; the alert service in the same namespace
 * resolves Resource to this class.
 */
namespace VellaTix.Sdk.XF.Droid
{
    /// <summary>
    /// The resource ids of this library (what the Android build generates as Resource.designer.cs);
    /// the files are under Resources/. Ids are unique app-wide.
    /// </summary>
    public partial class Resource
    {
        /// <summary>
        /// The alert service inflates RatingAlertLayout for its like/dislike row.
        /// </summary>
        public static class Layout
        {
            public const int text_input_layout = 0x7f040001;
            public const int RatingAlertLayout = 0x7f040002;
        }

        /// <summary>
        /// The rating code looks up the like and dislike ids with FindViewById and shows no dialog
        /// if any of the four is missing.
        /// </summary>
        public static class Id
        {
            public const int textInputEdit = 0x7f040101;
            public const int likeText = 0x7f040102;
            public const int likeIcon = 0x7f040103;
            public const int dislikeText = 0x7f040104;
            public const int dislikeIcon = 0x7f040105;
        }

        public static class Color
        {
            public const int light = 0x7f040401;
            public const int buttonLabelDark = 0x7f040402;
            public const int white = 0x7f040403;
            public const int tertiary_contrast = 0x7f040404;
        }

        public static class Drawable
        {
            public const int customButtonDefault = 0x7f040301;
            public const int customButtonRaised = 0x7f040302;
            public const int customButtonPink = 0x7f040303;
            public const int customButtonLogin = 0x7f040304;
        }
    }
}
