/*
 * A page that can be cached under a key together with its parameter, and that can be compared for
 * equality with other ICacheablePage instances.
 */
using System;

namespace VellaTix.Sdk.XF.Pages
{
    public interface ICacheablePage : IEquatable<ICacheablePage>
    {
        bool IsCached { get; set; }
        string PageKey { get; set; }
        object PageParameter { get; set; }
    }
}
