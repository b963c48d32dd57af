namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IStatusBarService
	{
		/// <summary>
		/// Returns height of the status bar in pixels.
		/// If the status bar is not visible function returns 0.
		/// </summary>
		double GetStatusBarHeightInPixels();

		/// <summary>
		/// Returns height of the status bar in pixels independent units.
		/// If the status bar is not visible function returns 0.
		/// </summary>
		double GetStatusBarHeightInDIu();

		/// <summary>
		/// Contract for hiding and showing the status bar.
		/// </summary>
		void HideStatusBar();

		void ShowStatusBar();
	}
}
