namespace Velrazo.Mobile.Droid
{
    /// <summary>
    /// The app's layout ids (what the Android build generates as Resource.designer.cs); the files
    /// are under Resources/layout. Ids are unique app-wide.
    /// </summary>
    public partial class Resource
    {
        public static class Layout
        {
            public const int Toolbar = 0x7f030001;
            public const int Tabbar = 0x7f030002;
            public const int Tabbar_tablet = 0x7f030003;
        }
    }
}
