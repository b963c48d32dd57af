/*
 * Asks a vendor system class, looked up by name at run time through reflection, whether the screen
 * has a notch and how large it is. Both methods swallow every exception, so devices without that
 * class get the default values instead of a failure.
 */
using Android.Content;
using Android.Runtime;

using Java.Lang;
using Java.Lang.Reflect;


namespace Dordenor.Sdk.Lib.Droid.Utils
{
    /// <summary>
    /// Huawei notch support utility. For more information -> https://developer.huawei.com/consumer/en/devservice/doc/development/HMSCore-Guides/getting-started-setting-0000001061321737-V3
    /// </summary>
    public class NotchUtil
    {
        /// <summary>
        /// Preserve keeps the linker from removing this method even if no compiled code calls it.
        /// </summary>
        [Preserve]
        public static bool HasNotchInScreen(Context context)
        {
            bool ret = false;

            // Loading the class throws on devices where it does not exist, and the catches below
            // turn that into a false result.
            try
            {
                // The Class object is also passed as the Invoke target below; for a static method,
                // reflection ignores that target.
                Class HwNotchSizeUtil = context.ClassLoader.LoadClass("com.huawei.android.util.HwNotchSizeUtil");

                // get method
                Method get = HwNotchSizeUtil.GetMethod("hasNotchInScreen");

                // invoke
                ret = (bool)get.Invoke(HwNotchSizeUtil);
            }
            catch (Exception) { } // not log exception for compatibility
            catch (System.Exception) { }

            return ret;
        }

        [Preserve]
        public static int[] GetNotchSize(Context context)
        {
            // Defaults to a two-element array of zeros, which is returned unchanged whenever the
            // lookup or the invocation fails.
            int[] ret = new int[2];

            try
            {
                var HwNotchSizeUtil = context.ClassLoader.LoadClass("com.huawei.android.util.HwNotchSizeUtil");

                // get method
                Method get = HwNotchSizeUtil.GetMethod("getNotchSize");

                // invoke
                ret = (int[])get.Invoke(HwNotchSizeUtil);
            }
            catch (Exception) { } // not log exception for compatibility
            catch (System.Exception) { }

            return ret;
        }
    }
}
