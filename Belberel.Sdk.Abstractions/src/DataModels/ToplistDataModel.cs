/*
 * Places content in a named toplist at a given position; an unset OrderNumber reads as 0.
 */
using Dordenor.Sdk.Abstractions.DataModels;

namespace Belberel.Sdk.Abstractions.DataModels
{
    public class ToplistDataModel : BaseDataModel
    {
        public string Codename { get; set; }
        public int OrderNumber { get; set; }
    }
}
