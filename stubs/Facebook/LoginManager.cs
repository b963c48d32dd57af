// Stand-in for the Facebook Android SDK (Xamarin.Facebook: LoginManager, the callback manager and
// callback): a sign-in service, so a plain one. There is no Facebook here, so every sign-in ends as
// if the user closed the Facebook dialog (the callback hears OnCancel), unless the environment
// variable FACEBOOK_ACCESS_TOKEN gives the access token of the account the sign-in ends with.
// Log-out forgets nothing.
using System.Collections.Generic;
using Android.App;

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
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();

        sealed class CallbackManager : ICallbackManager
        {
        }
    }

    public class FacebookException : Java.Lang.Exception
    {
    }

    public class AccessToken : Java.Lang.Object
    {
        public string Token { get; }

        public AccessToken(string token) { Token = token; }
    }
}

namespace Xamarin.Facebook.Login
{
    public class LoginResult : Java.Lang.Object
    {
        public AccessToken AccessToken { get; }

        public LoginResult(AccessToken accessToken) { AccessToken = accessToken; }
    }

    public class LoginManager : Java.Lang.Object
    {
        readonly Dictionary<ICallbackManager, IFacebookCallback> callbacks = new Dictionary<ICallbackManager, IFacebookCallback>();

        public static LoginManager Instance { get; } = new LoginManager();

        /// <summary>The access token of the account the sign-ins end with (FACEBOOK_ACCESS_TOKEN); null: they end cancelled.</summary>
        static readonly string accessToken = System.Environment.GetEnvironmentVariable("FACEBOOK_ACCESS_TOKEN");

        public virtual void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) => callbacks[callbackManager] = callback;

        /// <summary>The sign-in: each registered callback hears OnCancel (the user closes it), or OnSuccess with the account set.</summary>
        public virtual void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
        {
            var token = accessToken;
            System.Console.WriteLine($"[facebook] sign-in ({string.Join(", ", permissions)}): {(token == null ? "cancelled" : "signed in")}");
            foreach (var callback in new List<IFacebookCallback>(callbacks.Values))
                if (token == null)
                    callback.OnCancel();
                else
                    callback.OnSuccess(new LoginResult(new AccessToken(token)));
        }

        public virtual void LogOut() { }
    }
}
