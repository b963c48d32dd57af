/*
 * Tests two Dordenor SDK helpers: the IndexOf extension over a lazy sequence and an array, and
 * BaseJsonConverter.GetSerializer, which must build a serializer without the converter and without
 * changing the caller's settings.
 */
using System;
using System.Linq;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Infrastructure;
using Newtonsoft.Json;
using Xunit;

namespace Tests.DordenorSdk
{
    /// <summary>
    /// Helpers of the Dordenor SDK (018): the untyped IndexOf extension and the serializer a
    /// converter takes for the rest of a value.
    /// </summary>
    public class SdkHelpersTests
    {
        [Fact]
        public void IndexOfFindsAnEqualValueInALazySequenceAndAnArray()
        {
            // The sequence 10, 20, 30 holds 20 at index 1.
            Assert.Equal(1, Enumerable.Range(1, 3).Select(i => i * 10).IndexOf(20));
            // Concat builds a separate "bc" instance, so the match is by equality.
            Assert.Equal(1, new[] { "a", string.Concat("b", "c") }.IndexOf("bc"));
            Assert.Equal(-1, new[] { "a" }.IndexOf("b"));
        }

        [Fact]
        public void AConvertersSerializerLeavesTheCallersSettingsAsTheyWere()
        {
            var converter = new SampleConverter();
            var settings = new JsonSerializerSettings { Converters = { converter } };

            var serializer = converter.GetSerializer(settings);

            // The new serializer has no converters, while the caller's settings still hold the one
            // converter.
            Assert.Empty(serializer.Converters);
            Assert.Same(converter, Assert.Single(settings.Converters));
        }

        private class SampleConverter : BaseJsonConverter
        {
            public override bool CanConvert(Type objectType) => false;
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) => null;
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { }
        }
    }
}
