/*
 * Live data lifecycle states, marked with [Flags].
 */
using System;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    [Flags]
    public enum LiveDataState
    {
        Undefined = 0,

        Active = 1,
        NeedGetContentRightsUpdate = 2,
        /// <summary>
        /// In bits, 3 is Active | NeedGetContentRightsUpdate, so HasFlag(Active) is also true for
        /// this value.
        /// </summary>
        NeedGetTilesUpdate = 3,
        NeedGetUserProfileUpdate = 4,
        NeedRegionRestrictionUpdate = 5,
        Updating = 6,
    }
}
