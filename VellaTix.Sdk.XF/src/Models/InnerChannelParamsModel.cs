/*
 * Plain settable holder for a codename string and one visibility flag, with no change
 * notification.
 */
namespace VellaTix.Sdk.XF.Models
{
    public class InnerChannelParamsModel
    {
        public string Codename { get; set; }

        public bool IsPrimeTimesSectionVisible { get; set; }
    }
}
