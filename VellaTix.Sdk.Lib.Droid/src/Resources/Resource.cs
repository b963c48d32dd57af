namespace VellaTix.Sdk.Lib.Droid
{
    /// <summary>
    /// The resource ids of this library (what the Android build generates as Resource.designer.cs);
    /// the files are under Resources/. Ids are unique app-wide.
    /// </summary>
    public partial class Resource
    {
        public static class Layout
        {
            public const int TextInputLayout = 0x7f030001;
            public const int app_chooser_dialog = 0x7f030002;
            public const int app_chooser_item = 0x7f030003;
        }

        public static class Id
        {
            public const int textInputEdit = 0x7f030101;
            public const int title = 0x7f030102;
            public const int recyclerView = 0x7f030103;
            public const int name = 0x7f030104;
            public const int icon = 0x7f030105;
        }

        public static class Style
        {
            public const int DordenorAlertDialogTextStyle = 0x7f030201;
        }

        public static class Drawable
        {
            public const int more_horiz = 0x7f030301;
        }
    }
}
