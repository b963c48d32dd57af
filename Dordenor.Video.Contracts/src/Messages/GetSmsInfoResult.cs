/*
 * Service result that carries one SMS price option from the payments contracts.
 */
using Dordenor.Common.Contracts;
using Dordenor.Payments.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetSmsInfoResult : ServiceResultBase
    {
        public SmsPriceOption Info { get; set; }
    }
}
