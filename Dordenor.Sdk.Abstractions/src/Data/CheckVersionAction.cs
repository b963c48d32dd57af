namespace Dordenor.Sdk.Abstractions.Data
{
    public enum CheckVersionAction
    {
        /// <summary>
        /// The app update service's answer when no update page is needed (also the default value).
        /// </summary>
        NoDialogNeed = 0,

        Ok = 1,

        Info = 2,

        ForceUpdate = 3,

        /// <summary>
        /// The newer names: no update page (go on to the login page), an optional update.
        /// </summary>
        RequestLoginPage = NoDialogNeed,
        Update = Info
    }
}
