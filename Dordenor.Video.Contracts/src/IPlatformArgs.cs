/*
 * Args that carry a platform codename for requests that need one.
 */
namespace Dordenor.Video.Contracts
{
  public interface IPlatformArgs
  {
    string PlatformCodename { get; set; }
  }
}
