/*
 * Obsolete module switches. Both PVR kinds start enabled through their initializers, while
 * VodsEnabled starts false by bool default.
 */
using System;
using Dordenor.Belberel.Vod.Tiles.Contracts;

namespace VellaTix.Contracts.Configurations
{
    [Obsolete]
    public class ModulesConfig
    {
        public bool VodsEnabled { get; set; }
        public bool NetworkPvrEnabled { get; set; } = true;
        public bool LocalPvrEnabled { get; set; } = true;
    }
}
