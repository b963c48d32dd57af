namespace Belberel.Social.Abstractions.Infrastructure
{
    /// <summary>
    /// Marks what completes a sign-in: it is the sender type of the "LogIn" message that the
    /// tabbed page and the product lists subscribe to.
    /// </summary>
    public interface IAuthHandler
    {
    }
}
