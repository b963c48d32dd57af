namespace Dordenor.Video.Epg.Messages
{
    /// <summary>
    /// Numbers are explicit, so clients sending 0 or 1 keep their meaning if members are reordered.
    /// </summary>
    public enum ResultType
    {
        /// <summary>
        /// Wymagane pola powinny być wypełnione jak w starym standardzie.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// Wymagane pola muszą być wypełnione.
        /// </summary>
        ExternalId = 1,
    }
}
