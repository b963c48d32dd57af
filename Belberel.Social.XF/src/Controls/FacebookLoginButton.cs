using Xamarin.Forms;

namespace Belberel.Social.XF.Controls
{
    /// <summary>
    /// Represents a login button for Facebook sign in
    /// </summary>
    public class FacebookLoginButton : BaseSocialButton
    {
        #region Fields

        /// <summary>
        /// Represents Permissions property.
        /// </summary>
        public static readonly BindableProperty PermissionsProperty = BindableProperty.Create(
            nameof(Permissions),
            typeof(string[]),
            typeof(FacebookLoginButton),
            new string[] { "public_profile", "email" },
            BindingMode.TwoWay);
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the FacebookLoginButton class.
        /// </summary>
        public FacebookLoginButton()
        {
            // Facebook brand blue with white text.
            this.BackgroundColor = Color.FromHex("#4267B2");
            this.TextColor = Color.White;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets permissions needed for the request.
        /// </summary>
        public string[] Permissions
        {
            get => (string[])this.GetValue(PermissionsProperty);

            // The default array is a single instance shared by every button left at the default,
            // so assign a new array instead of editing the returned one.
            set => this.SetValue(PermissionsProperty, value);
        }
        #endregion
    }
}
