/*
 * Sealed attribute that can be placed on assemblies, types and members. It carries two public
 * boolean fields, AllMembers and Conditional, which are set in the attribute usage.
 */
using System;

namespace Dordenor.Modules.Mobile.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
