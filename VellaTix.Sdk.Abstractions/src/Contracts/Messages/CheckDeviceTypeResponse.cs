/*
 * Says whether the device is allowed and returns a rule. Its DeviceRuleResult form adds a delegate
 * that takes nine inputs and returns a bool.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckDeviceTypeResponse : ServiceResponse
    {
        public bool IsAllowed { get; set; }

        public DeviceRuleResult Rule { get; set; }
    }

    public class DeviceRuleResult : CachedDeviceRuleResult
    {
        public Func<string, string, string, string, bool?, string, string, string, double?, bool> Func { get; set; }
    }
}
