/*
 * Bit values for product data: Images is 1 and CustomAttributes is 1024.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ProductFlags
    {
        None = 0,

        CustomAttributes = 1 << 10,
        Images = 1 << 0
    }
}
