/*
 * Android renderer for the shared Facebook login button. It hooks the Forms button's Clicked
 * event, and each tap registers a new Callback bound to that button before starting a
 * read-permission login from the current activity. The Facebook SDK later calls back into
 * Callback, which maps cancel, error and success onto the button's three commands.
 */
using System.Collections.Generic;
using Android.Content;
using Belberel.Social.Abstractions.Data;
using Belberel.Social.Abstractions.Infrastructure;
using Belberel.Social.Facebook.XF.Droid.Renderers;
using Belberel.Social.XF.Controls;
using Plugin.CurrentActivity;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(FacebookLoginButton), typeof(FacebookLoginButtonRenderer))]

namespace Belberel.Social.Facebook.XF.Droid.Renderers
{
    /// <summary>
    /// A tap signs in with Facebook for the button's permissions; the outcome runs the button's
    /// success command (with the service's name and the Facebook token), its error command or its cancel command.
    /// </summary>
    public class FacebookLoginButtonRenderer : ButtonRenderer
    {
        /// <summary>
        /// One callback manager per renderer, created together with the renderer and passed to
        /// every RegisterCallback call this renderer makes.
        /// </summary>
        readonly ICallbackManager callbackManager = CallbackManagerFactory.Create();

        public FacebookLoginButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            // Unhooking the old element and hooking the new one stops a reused renderer from
            // starting logins for a button it no longer shows, and from handling one tap twice.
            if (e.OldElement != null)
                e.OldElement.Clicked -= OnClicked;
            if (e.NewElement != null)
                e.NewElement.Clicked += OnClicked;
        }

        void OnClicked(object sender, System.EventArgs e)
        {
            // Element is cast at tap time, so the callback gets whichever button the renderer
            // holds now; the cast throws if the element is a plain Button.
            var button = (FacebookLoginButton)Element;
            LoginManager.Instance.RegisterCallback(callbackManager, new Callback(button));
            // The login starts on the activity that the current-activity plugin reports, not on
            // the renderer's own context.
            LoginManager.Instance.LogInWithReadPermissions(CrossCurrentActivity.Current.Activity, button.Permissions);
        }

        sealed class Callback : Java.Lang.Object, IFacebookCallback
        {
            readonly FacebookLoginButton button;

            public Callback(FacebookLoginButton button) { this.button = button; }

            public void OnCancel() => button.OnCancelCommand?.Execute(null);

            /// <summary>
            /// Only the exception's message reaches the error command, inside a container flagged
            /// false.
            /// </summary>
            public void OnError(FacebookException error) => button.OnErrorCommand?.Execute(new SocialDataContainer(false) { Message = error.Message });

            /// <summary>
            /// The result is cast to LoginResult. The success container holds two entries: the
            /// service key set to the Facebook constant, and the access token string.
            /// </summary>
            public void OnSuccess(Java.Lang.Object result) => button.OnSuccessCommand?.Execute(new SocialDataContainer(true,
                new Dictionary<string, string> { [SocialConstants.General.Service] = SocialConstants.Services.Facebook, [SocialConstants.Facebook.FacebookToken] = ((LoginResult)result).AccessToken.Token }));
        }
    }
}
