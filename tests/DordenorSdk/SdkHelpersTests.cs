using System.Linq;
using Dordenor.Sdk.Portable.Extensions;
using Xunit;

namespace Tests.DordenorSdk
{
    /// <summary>
    /// Helpers of the Dordenor SDK (018): the untyped IndexOf extension.
    /// </summary>
    public class SdkHelpersTests
    {
        [Fact]
        public void IndexOfFindsAnEqualValueInALazySequenceAndAnArray()
        {
            Assert.Equal(1, Enumerable.Range(1, 3).Select(i => i * 10).IndexOf(20));
            Assert.Equal(1, new[] { "a", string.Concat("b", "c") }.IndexOf("bc"));
            Assert.Equal(-1, new[] { "a" }.IndexOf("b"));
        }
    }
}
