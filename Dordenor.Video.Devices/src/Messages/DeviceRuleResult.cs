/*
 * A cached rule plus a delegate of nine positional inputs (four strings, a nullable bool, three
 * strings, a nullable double) returning bool.
 */
using System;

namespace Dordenor.Video.Devices.Messages
{
    public class DeviceRuleResult: CachedDeviceRuleResult
    {
        public Func<string, string, string, string, bool?, string, string, string, double?, bool> Func { get; set; }
    }
}
