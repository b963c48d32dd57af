/*
 * One filter option with its position, selection state, name, codename and untyped extra data.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IFilterOptionModel
    {
        int Index { get; set; }
        bool IsSelected { get; set; }
        string Name { get; set; }
        string Codename { get; set; }
        object AdditionalData { get; set; }
    }
}
