using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// The guide state kept under the key TvGuideLiveData.ByHoursKeyId (resolved by type by the TV guide view models).
    /// </summary>
    public class TvGuideByHoursRepository : TvGuideRepository
    {
        public TvGuideByHoursRepository(ILiveDataDb liveDataDb, ILiveDataRepository liveDataRepository, IServerTime serverTime,
            IEpgDtoRepository epgDtoRepository, ILiveDataFactory liveDataFactory)
            : base(liveDataDb, liveDataRepository, serverTime, epgDtoRepository, liveDataFactory)
        {
        }

        protected override string KeyId => TvGuideLiveData.ByHoursKeyId;
    }
}
