/*
 * Returns category groups, each with an id, a codename and a name that is translated whenever it
 * is read. The backing field holds the value that was set.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.ResourceStrings.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Contracts.Messages
{
    public class GetCategoryGroupsResponse : ServiceResponse
    {
        public List<CategoryGroupResult> CategoryGroupsResult { get; set; }
    }

    public class CategoryGroupResult
    {
        private string name;
        public int CategoryGroupId { get; set; }
        public string Codename { get; set; }
        public string Name
        {
            // Each read returns what TranslationHelper.Translate gives for Translations, the key
            // "Name" and the stored name. The setter only writes the field.
            get => TranslationHelper.Translate(Translations, nameof(Name), name);
            set => name = value;
        }
        public TranslationDictionary Translations { get; set; }
    }
}
