/*
 * A page that can be cached under a key and parameter, with equality.
 */
namespace Dordenor.Sdk.XF.Pages
{
    using System;

    public interface ICacheablePage: IEquatable<ICacheablePage>
    {
        bool IsCached { get; set; }

        string PageKey { get; set; }

        object PageParameter { get; set; }
    }
}
