using System.Linq;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// the result returned from the filter arguments
    /// </summary>
    public class FilterResult : GetListStringResult
    {
    }
}
