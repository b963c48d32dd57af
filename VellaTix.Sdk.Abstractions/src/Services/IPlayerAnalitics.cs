/*
 * Reports player button presses by category. One variant takes separate window and fullscreen
 * categories.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerAnalitics
    {
        string Title { get; set; }
        void ButtonPress(string eventCategory);
        void ButtonPressStateSpecific(string windowEventCategory, string fullscreenEventCategory);
    }
}
