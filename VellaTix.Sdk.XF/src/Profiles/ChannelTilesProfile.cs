using Dordenor.Modules.Mobile.Profiles;
using Dordenor.Video.Epg.Messages;
using VellaTix.Messages;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Mapper;

namespace VellaTix.Sdk.XF.Profiles
{
    /// <summary>
    /// The channel tiles of the API as the data model ChannelTilesConfiguration names for them
    /// (ChannelDataModel: id, type, codename, title, playable stream, copied by name), which
    /// IEpgTileApiConnector.GetChannelsAsync hands on (the one-channel page's channel).
    /// </summary>
    public class ChannelTilesProfile : BaseProfile, IProfile
    {
        public ChannelTilesProfile(IMapper mapperService, IMapperConfiguration mapperConfiguration) : base(mapperService, mapperConfiguration)
        {
        }

        public void Configure()
        {
            CreateMap<VellaTixChannelTile, ChannelDataModel>();
            CreateMap<EpgChannelTile, ChannelDataModel>();
        }
    }
}
