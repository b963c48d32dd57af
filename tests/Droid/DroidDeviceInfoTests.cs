using Android.OS;
using Xunit;

namespace Tests.Droid
{
    /// <summary>
    /// The rooted check the app's start rests on (a rooted device gets AlritoIsRootedPage): a build
    /// signed with test keys is rooted, a release build is not; both SDK copies of the device info.
    /// </summary>
    [Collection("Android device")]
    public class DroidDeviceInfoTests
    {
        [Fact]
        public void BuildSignedWithTestKeysIsRooted()
        {
            try
            {
                SystemProperties.Set("ro.build.tags", "release-keys");
                Assert.False(InitializedDordenor().IsRooted);
                Assert.False(InitializedVellaTix().IsRooted);

                SystemProperties.Set("ro.build.tags", "dev-keys,test-keys");
                Assert.True(InitializedDordenor().IsRooted);
                Assert.True(InitializedVellaTix().IsRooted);
            }
            finally
            {
                SystemProperties.Set("ro.build.tags", "release-keys");
            }
        }

        static Dordenor.Sdk.Lib.Droid.Services.Implementations.DroidDeviceInfo InitializedDordenor()
        {
            var info = new Dordenor.Sdk.Lib.Droid.Services.Implementations.DroidDeviceInfo();
            info.Initialize();
            return info;
        }

        static VellaTix.Sdk.Lib.Droid.Services.Implementations.DroidDeviceInfo InitializedVellaTix()
        {
            var info = new VellaTix.Sdk.Lib.Droid.Services.Implementations.DroidDeviceInfo();
            info.Initialize();
            return info;
        }
    }
}
