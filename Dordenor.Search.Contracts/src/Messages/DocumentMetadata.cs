/*
 * Describes how a document is indexed: its key field, its fields with type, language and optional
 * boost, and an optional completion field built from named fields and payload fields. Constructors
 * start the lists empty, the default operator at AND and each field type at "string".
 */
using System.Collections.Generic;

namespace Dordenor.Search.Contracts.Messages
{
    public class DocumentMetadata
    {
        public DocumentMetadata()
        {
            Fields = new List<FieldMetadata>();
            DefaultOperator = Operator.AND;
        }

        public Operator DefaultOperator { get; set; }

        public string KeyFieldName { get; set; }

        public IEnumerable<FieldMetadata> Fields { get; set; }

        public CompletionFieldMetadata CompletionSuggesterField { get; set; }
    }

    public class CompletionFieldMetadata
    {
        public CompletionFieldMetadata()
        {
            FieldsNames = new List<string>();
            PayloadFieldsNames = new List<string>();
        }

        public string OutputFieldName { get; set; }

        public string Language { get; set; }

        public IEnumerable<string> FieldsNames { get; set; }

        public IEnumerable<string> PayloadFieldsNames { get; set; }
    }

    public class FieldMetadata
    {
        public FieldMetadata()
        {
            FieldType = "string";
        }

        public string FieldName { get; set; }

        public string FieldType { get; set; }

        public string Language { get; set; }

        /// <summary>
        /// Null means no boost was given for this field.
        /// </summary>
        public double? FieldBoost { get; set; }

        public bool IsNonIndexedField { get; set; }
    }
}
