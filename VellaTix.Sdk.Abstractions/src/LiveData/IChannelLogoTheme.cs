/*
 * Channel logo URLs for light and dark backgrounds, plus a general one.
 */
namespace VellaTix.Sdk.Abstractions.LiveData
{
    public interface IChannelLogoTheme
    {
        string LogoUrlOnLight { get; set; }
        string LogoUrlOnDark { get; set; }
        string LogoUrl { get; set; }
    }
}
