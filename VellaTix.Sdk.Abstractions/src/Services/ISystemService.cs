namespace VellaTix.Sdk.Abstractions.Services
{
	/// <summary>
	/// Contract for closing the application and reading the system font scale.
	/// </summary>
	public interface ISystemService
	{
		void CloseApp();
		
		double GetSystemFontScale();
	}
}
