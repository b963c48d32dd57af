/*
 * Pairs an integer threshold Value with its Description text.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ThresholdOption
    {
        public int Value { get; set; }

        public string Description { get; set; }
    }
}
