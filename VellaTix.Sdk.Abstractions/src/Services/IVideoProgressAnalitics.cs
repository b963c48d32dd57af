/*
 * Notice of a new asset by title, and reporting of progress as a percentage.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IVideoProgressAnalitics
	{
		void NotifyAssetChange(string assetTitle);

		void TrySendVideoProgress(double percentageProgress);
	}
}
