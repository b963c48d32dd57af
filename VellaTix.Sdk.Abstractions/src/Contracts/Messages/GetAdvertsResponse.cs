/*
 * Returns advert items and exposes the constant response key "GetAdverts".
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetAdvertsResponse:ServiceResponse
    {
        public const string ResponseKey = "GetAdverts";
        public AdvertItem[] AdvertItems { get; set; }
    }
}
