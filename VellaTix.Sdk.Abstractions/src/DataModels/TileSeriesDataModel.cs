/*
 * References a series by string id, codename and title, with no JSON key overrides.
 */
namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class TileSeriesDataModel : BaseDataModel
    {
        public string Id { get; set; }

        public string Codename { get; set; }

        public string Title { get; set; }
    }
}
