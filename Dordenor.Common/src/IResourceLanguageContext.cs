namespace Dordenor.Common
{
    /// <summary>
    /// Exposes information about language context and resource bundle.
    /// </summary>
    public interface IResourceLanguageContext
    {
        /// <summary>
        /// Returns name of resource bundle.
        /// </summary>
        string CultureName { get; }
    }
}
