/*
 * Args that carry a user token for requests made on behalf of a user.
 */
namespace Dordenor.Video.Contracts
{
  public interface IUserArgs
  {
    string Token { get; set; }
  }
}
