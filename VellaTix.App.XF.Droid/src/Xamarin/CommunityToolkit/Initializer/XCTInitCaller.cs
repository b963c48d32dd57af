namespace Xamarin.CommunityToolkit.Initializer
{
    /// <summary>
    /// Initializer caller to call Xamarin.CommunityToolkit library initialization
    /// </summary>
    internal sealed class XCTInitCaller
    {  
        /// <summary>
        /// Initliaze Xamarin.CommunityToolkit library
        /// </summary>
        public void CallInit()
        {
            // Calling this forces the Xamarin.CommunityToolkit assembly to load in the app, so its
            // types are there when used by name.
            global::Xamarin.CommunityToolkit.Helpers.XCT.Init();
        }
    }
}
