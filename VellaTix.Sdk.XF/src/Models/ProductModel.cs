using VellaTix.Sdk.XF.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// A product (package) as a catalogue of its VODs: the VOD page's model with the product's
    /// codename and name; settings rows carry it for the user's packages.
    /// </summary>
    public class ProductModel : VodsModel
    {
        public string ProductCodename { get; set; }

        public string ProductName { get; set; }
    }
}
