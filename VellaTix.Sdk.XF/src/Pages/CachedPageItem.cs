/*
 * Pairs a cacheable page with a string key that can be set only once.
 */
namespace VellaTix.Sdk.XF.Pages
{
    public class CachedPageItem
    {
        private string key;

        public CachedPageItem(string key, ICacheablePage page)
        {
            Key = key;
            Page = page;
        }

        public string Key
        {
            get => key;
            set
            {
                // Tests the stored field rather than value, so assigning null or empty leaves the
                // key open to a later set.
                if (string.IsNullOrEmpty(key))
                {
                    key = value;
                }
            }
        }

        public ICacheablePage Page { get; }
    }
}
