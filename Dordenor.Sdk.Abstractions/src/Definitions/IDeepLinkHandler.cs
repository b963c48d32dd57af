/*
 * Receiver for incoming deep links, each delivered as a Uri.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Definitions
{
	public interface IDeepLinkHandler
	{
		void OnDeepLinkReceived(Uri uri);
	}
}
