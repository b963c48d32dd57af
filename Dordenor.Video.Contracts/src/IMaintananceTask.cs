/*
 * Named maintenance task started by a parameterless Run.
 */
namespace Dordenor.Video.Contracts
{
  public interface IMaintananceTask
  {
    void Run();

    string Name { get; }
  }
}
