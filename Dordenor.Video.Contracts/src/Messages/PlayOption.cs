/*
 * Describes one way to play content through a product and transaction: the product, the
 * transaction and item behind it, usage against the content limit, and the quality level.
 * QualityLevelName returns the raw name translated from QualityTranslations under the key Name.
 */
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class PlayOption
    {
        private string qualityLevelName;

        public string ProductCodename { get; set; }
        public string ProductName { get; set; }
        public int TransactionItemId { get; set; }
        public int TransactionId { get; set; }
        public int ContentUsage { get; set; }
        public int ContentLimit { get; set; }

        public string QualityLevelName
        {
            get => TranslationHelper.Translate(QualityTranslations, "Name", qualityLevelName);
            set { qualityLevelName = value; }
        }

        public string QualityLevelCodename { get; set; }
        public int QualityLevelId { get; set; }
        public int QualityLevelOrderNumber { get; set; }

        public bool IsPreferred { get; set; }
        public TranslationDictionary QualityTranslations { get; set; }
    }
}
