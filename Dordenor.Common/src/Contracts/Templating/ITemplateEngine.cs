/*
 * Renders a template string against a model of any type and returns the resulting string.
 */
namespace Dordenor.Common.Contracts.Templating
{
    public interface ITemplateEngine
    {
        string Parse<T>(string template, T model);
    }
}
