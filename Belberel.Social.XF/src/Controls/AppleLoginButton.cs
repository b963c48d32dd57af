using Xamarin.Forms;

namespace Belberel.Social.XF.Controls
{
    /// <summary>
    /// Represents a login button for apple sign in
    /// </summary>
    public class AppleLoginButton : BaseSocialButton
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AppleLoginButton class.
        /// </summary>
        public AppleLoginButton()
        {
            // White background with black text; the padding set by the base constructor still
            // applies.
            this.BackgroundColor = Color.White;
            this.TextColor = Color.Black;
        }
        #endregion
    }
}
