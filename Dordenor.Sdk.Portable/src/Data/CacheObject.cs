/*
 * Data record for one cache entry: a key, its string value, a model name and an expiry time.
 */
using System;

namespace Dordenor.Sdk.Portable.Data
{
    public class CacheObject
    {
        public int Id { get; set; }

        public DateTime ExpirationDate { get; set; }

        public string DataModelName { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
