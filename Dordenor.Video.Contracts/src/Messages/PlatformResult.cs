/*
 * Describes a platform with its id, name, codename, predefined flag, display order, and creation
 * and last modification audit data.
 */
using System;

namespace Dordenor.Video.Contracts.Messages
{
    public class PlatformResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Codename { get; set; }
        public bool IsPredefined { get; set; }
        public int OrderNumber { get; set; }
        public DateTimeOffset? LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTimeOffset CreateDate { get; set; }
    }
}
