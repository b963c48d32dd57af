/*
 * Describes one configurable algorithm parameter so that it can be shown and edited: its property
 * and display names, CLR type, multiplicity, current value, and where its selectable options come
 * from.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class AlgorithmParameterMetadata : IParameterizedMetadata
    {
        public string PropertyName { get; set; }
        public bool IsAutocomplete { get; set; }
        public string DescriptionKey { get; set; }
        public string Name { get; set; }
        public string EntityType { get; set; }
        public System.Type Type { get; set; }
        public MultiplicityEnum Multiplicity { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// A fixed list of choices, each a description key paired with a string value.
        /// </summary>
        public List<AlgorithmParameterOption> Source { get; set; }
        public string SourceMethodName { get; set; }
        public bool RightColumn { get; set; }
        public string ValuePropertyName { get; set; }
        public string LabelPropertyName { get; set; }
    }

    public class AlgorithmParameterOption
    {
        public string DescriptionKey { get; set; }
        public string Value { get; set; }
    }
}
