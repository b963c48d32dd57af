/*
 * Two values for DocumentMetadata.DefaultOperator, which starts at AND.
 */
namespace Dordenor.Search.Contracts.Messages
{
    public enum Operator
    {
        AND,
        OR
    }
}
