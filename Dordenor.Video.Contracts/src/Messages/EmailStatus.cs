/*
 * Outcome of sending an email; NotSent is 0, the default value.
 */
namespace Dordenor.Video.Contracts.Messages
{
  public enum EmailStatus
  {
    NotSent,
    Ok,
    Error
  }
}
