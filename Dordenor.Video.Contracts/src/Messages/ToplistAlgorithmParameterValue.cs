/*
 * Pairs a parameter's property name with its untyped value for a toplist algorithm.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class ToplistAlgorithmParameterValue
    {
        public string PropertyName { get; set; }

        public object Value { get; set; }
    }
}
