/*
 * Response wrapping one SectionContent, which stays null unless assigned.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetSectionContentResponse : ServiceResponse
    {
        #region Properties

        public SectionContent SectionContent { get; set; }

        #endregion
    }
}
