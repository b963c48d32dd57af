using VellaTix.Contracts.Messages;

namespace VellaTix.Contracts
{
    /// <summary>
    /// Service for page actions
    /// </summary>
    public interface IPageService
    {
        /// <summary>
        /// Get content on page, with banners and sections
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Page content</returns>
        GetPageContentResponse GetPageContent(GetPageContentArgs args);

        /// <summary>
        /// Get content for specific section with sub-sections.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>Section content with sub-sections and banners</returns>
        GetSectionContentResponse GetSectionContent(GetSectionContentArgs args);

        /// <summary>
        /// Get top list content for giving arguments includes list of products and event on tv.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>List of products and events</returns>
        GetToplistContentFromAlgorithmResponse GetToplistContentFromAlgorithm(GetToplistContentFromAlgorithmArgs args);
    }
}
