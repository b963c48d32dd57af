/*
 * Maps a template name to a layout kind, both as strings.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBannerLayoutTemplateMapper
    {
        string GetLayoutKind(string templateName);
    }
}
