/*
 * Lists app-link hosts and the path prefixes that mark asset pages.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IAppLinkConfiguration
    {
        IList<string> AppLinkHosts { get; }
        IList<string> AssetPageAbsolutePathPrefixes { get; }
    }
}
