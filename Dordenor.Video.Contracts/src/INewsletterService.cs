/*
 * Newsletter list membership: subscribe and unsubscribe single addresses or groups of them, clear
 * a list, and read its members. Write operations report a NewsletterServiceResult.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Dordenor.Video.Contracts
{
  /// <summary>
  /// Outcome of a write operation; EmailIsAlreadyAddedToNewsletter separates a duplicate signup
  /// from a general Error.
  /// </summary>
  public enum NewsletterServiceResult
  {
    Success,

    Error,

    EmailIsAlreadyAddedToNewsletter
  }

  public interface INewsletterService
  {
    NewsletterServiceResult Subscribe(string email);

    /// <summary>
    /// A call with only an email binds to the one-argument overload above, because C# prefers the
    /// candidate that needs no default argument. This overload is therefore reached only when
    /// emailConfirmation is passed explicitly.
    /// </summary>
    NewsletterServiceResult Subscribe(string email, bool emailConfirmation = true);

    NewsletterServiceResult Subscribe(string email, string list, bool emailConfirmation = true);

    NewsletterServiceResult Subscribe(string email, object data, string list);

    NewsletterServiceResult Subscribe(IEnumerable<string> userEmails, string list);

    NewsletterServiceResult SubscribeBatch(IEnumerable<string> userEmails, string list);

    NewsletterServiceResult SubscribeBatch(IEnumerable<string> userEmails, object data, string list);

    NewsletterServiceResult SubscribeBatch(IEnumerable<string> userEmails, Dictionary<string, object> data, string list);

    NewsletterServiceResult Unsubscribe(string email, string list);

    NewsletterServiceResult Unsubscribe(IEnumerable<string> userEmails, string list);

    NewsletterServiceResult UnsubscribeBatch(IEnumerable<string> userEmails, string list);

    NewsletterServiceResult Clear(string list);

    IEnumerable<string> GetAllSubscribedListMembers(string list);

    IEnumerable<JToken> GetAllListMembersWithInfo(string list);

    string GetMemberByEmail(string email, string list);
  }
}
