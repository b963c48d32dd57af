using Android.OS;
using Android.Views;
using Android.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace VellaTix.Sdk.Lib.Droid.Fragments
{
    /// <summary>
    /// The fragment that hosts the native player: its view is the container the player's views
    /// are added to. Picture-in-picture looks it up among the activity's fragments.
    /// </summary>
    public class DroidPlayerFragment : Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return new FrameLayout(Context);
        }
    }
}
