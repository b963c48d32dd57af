/*
 * Called with an incoming deep link, already parsed into a Uri.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Definitions
{
    public interface IDeepLinkHandler
    {
        void OnDeepLinkReceived(Uri uri);
    }
}
