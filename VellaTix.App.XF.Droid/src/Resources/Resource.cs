namespace VellaTix.App.XF.Droid
{
    /// <summary>
    /// The app's layout and style ids (what the Android build generates in Resource.designer.cs);
    /// the layouts are under Resources/layout. Ids are unique app-wide.
    /// </summary>
    public partial class Resource
    {
        public static class Layout
        {
            public const int Toolbar = 0x7f020001;
            public const int Tabbar = 0x7f020002;
            public const int TabbarTablet = 0x7f020003;
        }

        public static class Style
        {
            public const int vellatix = 0x7f140001;
        }
    }
}
