namespace Alrito.Play.App.XF.Droid
{
    /// <summary>
    /// The app's resource ids (what the Android build generates as Resource.designer.cs); the
    /// files are under Resources/. Ids are unique app-wide.
    /// </summary>
    public partial class Resource
    {
        public static class Layout
        {
            public const int Toolbar = 0x7f010001;
            public const int TabLayout = 0x7f010002;
            public const int TabLayoutTablet = 0x7f010003;
        }
    }
}
