using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Adds the user's e-mail address to the newsletter.
    /// </summary>
    public class SubscribeToNewsletterArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class SubscribeToNewsletterResult : ServiceResultBase
    {
    }
}
