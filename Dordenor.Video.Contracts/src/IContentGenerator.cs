namespace Dordenor.Video.Contracts
{
  /// <summary>
  /// Content generator that can run with default or caller-given parameters.
  /// </summary>
  public interface IContentGenerator
  {
    /// <summary>
    /// Method to run generator
    /// </summary>
    void Generate();

    /// <summary>
    /// Method to run generator with custom parameters
    /// </summary>
    void Generate(string parameters);

    /// <summary>
    /// Checks a parameter string before it is passed to Generate(string).
    /// </summary>
    ContentGeneratorValidationResult ValidateParameters(string parameters);

    object GetParameters();
  }
}
