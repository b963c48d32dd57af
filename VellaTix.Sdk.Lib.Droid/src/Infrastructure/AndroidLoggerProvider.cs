/*
 * Sends each logged line to the base logger and to Android's debug log under the DevLogger tag,
 * turning null into empty text.
 */
using VellaTix.Sdk.Portable.Infrastructure;
using Android.Util;

namespace VellaTix.Sdk.Lib.Droid.Infrastructure
{
	public class AndroidLoggerProvider : DefaultLoggerProvider
	{
		protected override void WriteLineInternal(string str)
		{
			if(str == null)
            {
				str = "";
            }

			base.WriteLineInternal(str);

			Log.Debug("DevLogger", str);
		}
	}
}
