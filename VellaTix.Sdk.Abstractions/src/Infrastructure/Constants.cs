/*
 * Shared tile constants: a default carousel size, short backend type codes and assembly-qualified
 * type names.
 */
namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public static class Constants
    {
        public static class Tiles
        {
            public const int DefaultCarouselTilesNo = 12;

            /// <summary>
            /// Three-letter lowercase codes; string equality is case-sensitive, so compare them
            /// with the same casing.
            /// </summary>
            public static class BackendType
            {
                public const string Chn = "chn";
                public const string Col = "col";
                public const string Prg = "prg";
                public const string Ser = "ser";
                public const string Ssn = "ssn";
                public const string Vod = "vod";
                public const string Bnr = "bnr";
            }

            /// <summary>
            /// Each string is an assembly-qualified name in "Type, Assembly" form, the shape
            /// Type.GetType accepts. Renaming the namespace, the type or the assembly on either
            /// side breaks a match.
            /// </summary>
            public static class QualifiedNames
            {
                public const string EpgChn = "Dordenor.Video.Epg.Messages.EpgChannelTile, Dordenor.Video.Epg2.Contracts";
                public const string EpgPrg = "Dordenor.Video.Epg.Messages.EpgProgramTile, Dordenor.Video.Epg2.Contracts";
                public const string VellaTixChn = "VellaTix.Messages.VellaTixChannelTile, VellaTix.Contracts";
                public const string VellaTixPrg = "VellaTix.Messages.VellaTixProgramTile, VellaTix.Contracts";
            }
        }
    }
}
