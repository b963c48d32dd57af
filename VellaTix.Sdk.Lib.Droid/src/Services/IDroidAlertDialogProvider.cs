using Android.App;
using Android.Content;
using VellaTix.Sdk.Lib.Droid.AlertDialogAndroid;

namespace VellaTix.Sdk.Lib.Droid.Services
{
    /// <summary>
    /// Builds the native dialog an alert dialog fragment shows for its model.
    /// </summary>
    public interface IDroidAlertDialogProvider
    {
        Dialog CreateAlertDialog(Context context, AlertDialogModel model);
    }
}
