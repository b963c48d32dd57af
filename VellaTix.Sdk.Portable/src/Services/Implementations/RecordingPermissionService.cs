using System;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Whether a signed-in user may record a programme: on the network while it has not ended,
    /// its series when the programme belongs to one, locally before it starts; each only where
    /// the feature is on and the programme's channel allows it. The programme's tile data, when
    /// given, decides over the stored asset.
    /// </summary>
    public class RecordingPermissionService : IRecordingPermissionService
    {
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IUserManager userManager;
        private readonly IServerTime serverTime;

        public RecordingPermissionService(IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, IUserManager userManager, IServerTime serverTime)
        {
            this.configurationContainer = configurationContainer;
            this.userManager = userManager;
            this.serverTime = serverTime;
        }

        public bool CheckNetworkPvrPermission(AssetLiveData asset, IEpgProgramTileDto epgTileDto, IProgramTileDto programTileDto) =>
            configurationContainer.Configuration.IsNetworkPvrEnabled && userManager.IsLoggedIn
            && (programTileDto?.IsNpvrEnabled ?? asset?.IsNpvrEnabled ?? false)
            && Stop(asset, epgTileDto) > serverTime.Now;

        public bool CheckSeriesNetworkPvrPermission(AssetLiveData asset, IEpgProgramTileDto epgTileDto, IProgramTileDto programTileDto) =>
            configurationContainer.Configuration.IsNetworkPvrEnabled && userManager.IsLoggedIn
            && (programTileDto?.IsSeriesRecordingEnabled ?? asset?.IsSeriesRecordingEnabled ?? false)
            && Stop(asset, epgTileDto) > serverTime.Now;

        public bool CheckLocalPvrPermission(AssetLiveData asset) =>
            configurationContainer.Configuration.IsLocalPvrEnabled && userManager.IsLoggedIn
            && asset?.IsLocalPvrEnabled == true && asset.Start > serverTime.Now;

        private static DateTimeOffset Stop(AssetLiveData asset, IEpgProgramTileDto epgTileDto) =>
            epgTileDto?.Stop ?? asset?.Stop ?? DateTimeOffset.MinValue;
    }
}
