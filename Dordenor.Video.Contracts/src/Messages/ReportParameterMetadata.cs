/*
 * Data-only description of one report parameter for IParameterizedMetadata: its property,
 * description key, type, multiplicity and value, plus the names a lookup uses.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Describes one saved report parameter (the report counterpart of AlgorithmParameterMetadata).
    /// </summary>
    public class ReportParameterMetadata : IParameterizedMetadata
    {
        public string PropertyName { get; set; }
        public string DescriptionKey { get; set; }
        public bool IsAutocomplete { get; set; }
        public string EntityType { get; set; }
        public Type Type { get; set; }
        public MultiplicityEnum Multiplicity { get; set; }
        /// <summary>
        /// SourceMethodName, ValuePropertyName and LabelPropertyName are stored only as strings;
        /// nothing here resolves them.
        /// </summary>
        public string SourceMethodName { get; set; }
        public object Value { get; set; }
        public string ValuePropertyName { get; set; }
        public string LabelPropertyName { get; set; }
    }
}
