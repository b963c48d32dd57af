using Xamarin.Forms;

namespace Belberel.Social.XF.Controls
{
    /// <summary>
    /// Represents a login button for Google sign in
    /// </summary>
    public class GoogleLoginButton : BaseSocialButton
    {
        #region Fields

        /// <summary>
        /// Represents WebClientId property.
        /// </summary>
        public static readonly BindableProperty WebClientIdProperty = BindableProperty.Create(
            nameof(WebClientId),
            typeof(string),
            typeof(GoogleLoginButton),
            string.Empty,
            BindingMode.TwoWay);

        /// <summary>
        /// Represents IosClientId property.
        /// </summary>
        public static readonly BindableProperty IosClientIdProperty = BindableProperty.Create(
            nameof(IosClientId),
            typeof(string),
            typeof(GoogleLoginButton),
            string.Empty,
            BindingMode.TwoWay);
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the GoogleLoginButton class.
        /// </summary>
        public GoogleLoginButton()
        {
            // Gray text on a white background: the same background as the Apple button, with
            // lighter text.
            this.TextColor = Color.Gray;
            this.BackgroundColor = Color.White;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets web ClientId.
        /// </summary>
        public string WebClientId
        {
            // Returns an empty string, not null, when never set, so test it with
            // string.IsNullOrEmpty.
            get => (string)this.GetValue(WebClientIdProperty);

            set => this.SetValue(WebClientIdProperty, value);
        }

        /// <summary>
        /// Gets or sets ios ClientId.
        /// </summary>
        public string IosClientId
        {
            // Same empty-string default as WebClientId; neither value is validated here.
            get => (string)this.GetValue(IosClientIdProperty);

            set => this.SetValue(IosClientIdProperty, value);
        }
        #endregion
    }
}
