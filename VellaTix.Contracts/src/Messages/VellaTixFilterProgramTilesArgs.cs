/*
 * Program tile filter args with one extra flag that limits results to catch-ups.
 */
using Dordenor.Video.Epg.Messages;

namespace VellaTix.Contracts.Messages
{
    public class VellaTixFilterProgramTilesArgs : FilterProgramTilesArgs
    {
        public bool CatchupsOnly { get; set; }

    }
}
