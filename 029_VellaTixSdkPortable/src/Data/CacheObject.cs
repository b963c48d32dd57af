using System;

namespace VellaTix.Sdk.Portable.Data
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Data.CacheObject (018): one cached entry.
    public class CacheObject
    {
        public int Id { get; set; }

        public DateTime ExpirationDate { get; set; }

        public string DataModelName { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
