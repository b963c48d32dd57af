// Stand-in for the Facebook Android SDK (Xamarin.Facebook: LoginManager, the callback manager and
// callback): a sign-in service, so a plain one. There is no Facebook here, so every sign-in ends as
// if the user closed the Facebook dialog: the callback hears OnCancel. Log-out forgets nothing.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Xamarin.Facebook
{
    public interface IFacebookCallback
    {
        void OnCancel();

        void OnError(FacebookException error);

        void OnSuccess(Java.Lang.Object result);
    }

    public interface ICallbackManager
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();

        sealed class CallbackManager : ICallbackManager
        {
            public bool OnActivityResult(int requestCode, int resultCode, Intent data) => false;
        }
    }

    public class FacebookException : Java.Lang.Exception
    {
    }

    public class AccessToken : Java.Lang.Object
    {
        public string Token { get; }
    }
}

namespace Xamarin.Facebook.Login
{
    public class LoginResult : Java.Lang.Object
    {
        public AccessToken AccessToken { get; }
    }

    public class LoginManager : Java.Lang.Object
    {
        readonly Dictionary<ICallbackManager, IFacebookCallback> callbacks = new Dictionary<ICallbackManager, IFacebookCallback>();

        public static LoginManager Instance { get; } = new LoginManager();

        public virtual void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) => callbacks[callbackManager] = callback;

        /// <summary>The sign-in the user closes: each registered callback hears OnCancel.</summary>
        public virtual void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
        {
            foreach (var callback in new List<IFacebookCallback>(callbacks.Values))
                callback.OnCancel();
        }

        public virtual void LogOut() { }
    }
}
