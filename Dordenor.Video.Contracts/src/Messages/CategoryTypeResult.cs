namespace Dordenor.Video.Contracts.Messages
{
    public class CategoryTypeResult
    {
        /// <summary>
        /// Name of category type
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Codename of category type
        /// </summary>
        public string Codename { get; set; }

        /// <summary>
        /// Is category type for system categories
        /// </summary>
        public bool IsPredefined { get; set; }

        /// <summary>
        /// Can movie have more than one category for this type
        /// </summary>
        public bool IsMultiple { get; set; }

        /// <summary>
        /// Movie must have category for this type
        /// </summary>
        public bool IsRequired { get; set; }
        
        /// <summary>
        /// Child categories belongs to parent categories of the same category type
        /// </summary>
        public bool HasParent { get; set; }
        
        /// <summary>
        /// Position in the list of category types, the lower is the better
        /// </summary>
        public int OrderNumber { get; set; }
    }
}
