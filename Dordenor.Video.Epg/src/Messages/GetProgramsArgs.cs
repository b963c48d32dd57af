/*
 * Program request with a list of int ids, a list of string external ids, a platform codename and a
 * ProgramFlags value.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class GetProgramsArgs
    {
        public List<int> ProgramsIds { get; set; }

        public List<string> ProgramExternalIds { get; set; }

        public string PlatformCodename { get; set; }

        public ProgramFlags ProgramFlags { get; set; }
    }
}
