/*
 * A page's name and template codename, both read-only.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITemplatedPage
    {
        string PageName { get; }
        string TemplateCodename { get; }
    }
}
