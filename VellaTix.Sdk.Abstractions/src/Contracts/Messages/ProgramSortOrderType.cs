/*
 * Sorts programs by start date (0) or stop date (1).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ProgramSortOrderType
    {
        StartDate = 0,
        StopDate = 1
    }
}
