/*
 * Exposes Xamarin Community Toolkit initialization through one instance method, CallInit.
 */
using System.Runtime.CompilerServices;
using Xamarin.CommunityToolkit.Helpers;

namespace Xamarin.CommunityToolkit.Initializer
{
	internal sealed class XCTInitCaller
	{
		public void CallInit()
		{
			XCT.Init();
		}
	}
}
