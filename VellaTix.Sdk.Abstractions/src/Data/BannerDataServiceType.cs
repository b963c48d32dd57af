/*
 * Kind of data behind a banner, with WithoutContent as the default 0.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum BannerDataServiceType
    {
        WithoutContent,
        Prg,
        Vod,
        Col,
        Ser,
        Ssn,
        Person
    }
}
