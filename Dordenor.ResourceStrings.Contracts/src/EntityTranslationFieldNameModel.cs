namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// Adds the field name to a translation so one list can carry values for several fields of the
    /// same entity type.
    /// </summary>
    public class EntityTranslationFieldNameModel : EntityTranslationModel
    {
        /// <summary>
        /// The name of the translated field, e.g. 'FirstName'
        /// This name is case sensitive
        /// </summary>
        public string FieldName { get; set; }
    }
}
