using System.Threading.Tasks;
using Belberel.Social.Abstractions.Services;
using Xamarin.Facebook.Login;

namespace Belberel.Social.Facebook.XF.Droid.Services
{
    /// <summary>
    /// Ends the Facebook session when the user who signed in with Facebook logs out.
    /// </summary>
    public class FacebookLoginService : ISocialLoginService
    {
        public Task<bool> LogoutAsync()
        {
            LoginManager.Instance.LogOut();
            return Task.FromResult(true);
        }
    }
}
