namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Push registration state. This device has no push service, so after Init the service is
    /// initialised but never registered: it has no push token and no push user id.
    /// </summary>
    public class OneSignalService : VellaTix.Sdk.Abstractions.Services.IOneSignalService, Dordenor.Sdk.Abstractions.Services.IOneSignalService
    {
        private bool isInitialized;

        public string AppId { get; private set; }

        public bool IsRegistered => !string.IsNullOrEmpty(PushToken);

        public string PushToken { get; private set; }

        public string UserId { get; private set; }

        public void Init(string oneSignalAppId)
        {
            AppId = oneSignalAppId;
            isInitialized = true;
        }

        public bool CheckIsOneSignalInitialized() => isInitialized;

        public void StopService()
        {
            isInitialized = false;
            PushToken = null;
            UserId = null;
        }

        public void Dispose()
        {
            StopService();
        }
    }
}
