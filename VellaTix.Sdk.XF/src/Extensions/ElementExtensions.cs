/*
 * True for a null element or for the Application at the element tree's root.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class ElementExtensions
    {
        public static bool IsApplicationOrNull(this Element element)
        {
            return element == null || element is Application;
        }
    }
}
