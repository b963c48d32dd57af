/*
 * Creates banner live data for one slot in a given Realm from banner data and a number of banners
 * per slot.
 */
using VellaTix.Sdk.Abstractions.Data;
using Realms;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    public interface IBannersLiveDataFactory
    {
        void CreateBannersForSlot(BannersData bannersData, int numberOfBannerPerSlot, Realm realm);
    }
}
