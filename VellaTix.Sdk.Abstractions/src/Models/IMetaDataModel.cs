namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Textual metadata for an asset's detail view.
    /// </summary>
    public interface IMetaDataModel : IVodPremierDateModel
    {
        /// <summary>
        /// Represents assets description, which is displyed in the MetaData view part and in the website header part.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// A single display string, not a list.
        /// </summary>
        string Countries { get; set; }

        /// <summary>
        /// Represents asset's original title.
        /// </summary>
        string OriginalTitle { get; set; }

        /// <summary>
        /// Null when the year is not known.
        /// </summary>
        int? Year { get; set; }

    }
}
