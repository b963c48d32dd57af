/*
 * Holds an ordered block of user data with a header, column headers and rows of key-value fields.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class ModuleUserInfo
    {
        public int Order { get; set; }
        public string Header { get; set; }
        public List<string> ColumnsHeaders { get; set; }
        public List<Dictionary<string, string>> Fields { get; set; }
    }
}
