namespace Dordenor.Sdk.Lib.Droid
{
    /// <summary>
    /// The resource ids of this library (what the Android build generates as Resource.designer.cs);
    /// the files are under Resources/. Ids are unique app-wide.
    /// </summary>
    public partial class Resource
    {
        public static class Layout
        {
            public const int TextInputLayout = 0x7f020001;
        }

        public static class Id
        {
            public const int textInputEdit = 0x7f020101;
        }

        public static class Style
        {
            public const int DordenorAlertDialogTextStyle = 0x7f020201;
        }
    }
}
