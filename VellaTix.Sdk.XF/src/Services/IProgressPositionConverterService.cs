/*
 * Returns a Rectangle for absolute layout positioning.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IProgressPositionConverterService
    {
        Rectangle SetAbsoluteLayoutSettings();
    }
}
