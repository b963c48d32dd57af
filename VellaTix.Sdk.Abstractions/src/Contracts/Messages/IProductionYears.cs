/*
 * Contract that holds production years as a single string, not as numbers.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IProductionYears
    {
        string ProductionYears { get; set; }
    }
}
