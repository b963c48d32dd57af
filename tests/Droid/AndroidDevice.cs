// The app's process on the Android stand-in, as the tests of Forms pages and services need it.
namespace Tests.Droid
{
    public static class AndroidDevice
    {
        /// <summary>
        /// An Android application, Forms initialised on an activity and, unless told otherwise, a
        /// Forms application; each made once.
        /// </summary>
        public static void Start(bool formsApplication = true)
        {
            if (Android.App.Application.Context == null)
                new Android.App.Application();
            if (!Xamarin.Forms.Forms.IsInitialized)
                Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
            if (formsApplication && Xamarin.Forms.Application.Current == null)
                Xamarin.Forms.Application.Current = new Xamarin.Forms.Application();
        }
    }
}
